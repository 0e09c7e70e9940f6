using UnityEngine;

/// <summary>
/// Switches its objects on and off when the thing it sits on is used.
/// </summary>
public class EnableDisableObjects : MonoBehaviour {

	public GameObject[] enableObjects = new GameObject[0];
	public GameObject[] disableObjects = new GameObject[0];

	public void Execute ()
	{
		for (int i = 0; i < enableObjects.Length; i++) {
			enableObjects [i].SetActive (true);
		}
		for (int i = 0; i < disableObjects.Length; i++) {
			disableObjects [i].SetActive (false);
		}
	}
}
