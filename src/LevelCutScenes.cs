using UnityEngine;

/// <summary>
/// Places the current level's cutscene model and starts QuestManager's cutscene wait, which shows
/// the info box when the cutscene ends.
/// </summary>
public class LevelCutScenes : MonoBehaviour {

	// One point per level, indexed like QuestManager.CutsceneModel.
	public GameObject[] CutscenePoints;
	public float SceneTime = 5f;

	public void SetObjectPositions ()
	{
		QuestManager QM = GetComponent<QuestManager> ();
		QM.CutsceneModel [QM.levelno].transform.position = CutscenePoints [QM.levelno].transform.position;
		QM.CutsceneModel [QM.levelno].transform.rotation = CutscenePoints [QM.levelno].transform.rotation;
	}

	public void Level ()
	{
		GetComponent<QuestManager> ().StartCoroutine ("waitForCutScene", SceneTime);
	}
}
