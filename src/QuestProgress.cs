using UnityEngine;

/// <summary>
/// Flags that QuestManager raises for the level: the player is to go on to the next area, and the
/// celebration animation is to play.
/// </summary>
public class QuestProgress : MonoBehaviour {

	public bool goToArea;
	public bool startCelebrateAnim;
}
