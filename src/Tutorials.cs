using UnityEngine;

/// <summary>
/// Ends the tutorial: clears the "Tutorial" flag and loads the saved quest.
/// </summary>
public class Tutorials : MonoBehaviour {

	public void tutorialOk ()
	{
		PlayerPrefs.SetInt ("Tutorial", 0);
		GetComponent<QuestManager> ().setQuestID (PlayerPrefs.GetInt ("Quest"));
	}
}
