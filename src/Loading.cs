using UnityEngine;

/// <summary>
/// The "Loading" scene's script: loads the scene saved under "Scene".
/// </summary>
public class Loading : MonoBehaviour {

	void Start ()
	{
		// Game over leaves time slowed, so the loaded level would otherwise start stalled.
		Time.timeScale = 1f;
		Application.LoadLevel (PlayerPrefs.GetString ("Scene"));
	}
}
