using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the cutscene camera: switches it on for the length of a quest's cutscene.
/// </summary>
public class CutsceneManager : MonoBehaviour {

	public void StartCutscene (int quest, float time)
	{
		gameObject.SetActive (true);
		StartCoroutine (EndCutscene (time));
	}

	IEnumerator EndCutscene (float time)
	{
		yield return new WaitForSeconds (time);
		gameObject.SetActive (false);
	}
}
