using UnityEngine;

/// <summary>
/// Holds the ten quests. Every level's goal is counted by HammerTrigger, which reports it through
/// a single target named "Success", so each quest has that one target with an amount of 1.
/// </summary>
public class Quests : MonoBehaviour {

	private int quest;
	private string[] statements = {
		"Smash 10 lampposts with your hammer.",
		"Smash 10 fences with your hammer.",
		"Smash 10 mailboxes with your hammer.",
		"Smash 2 enemies with your hammer.",
		"Smash 10 pipes with your hammer.",
		"Score 1500 points by smashing.",
		"Smash 2 enemies with your hammer.",
		"Smash 30 fences with your hammer.",
		"Smash 3 enemies with your hammer.",
		"Score 3000 points by smashing."
	};

	/// <summary>
	/// Returns false past the last quest, which QuestManager shows as the completed game.
	/// </summary>
	public bool setQuest (int id)
	{
		if (id >= statements.Length)
			return false;
		quest = id;
		return true;
	}

	public string[] getQuestTarget ()
	{
		return new string[] { "Success" };
	}

	public int[] getQuestTargetAmount ()
	{
		return new int[] { 1 };
	}

	public string getStatement ()
	{
		return statements [quest];
	}
}
