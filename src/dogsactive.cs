using UnityEngine;

/// <summary>
/// Switches the player's components off and on around cutscenes and celebrations, and knows each
/// player's camera.
/// </summary>
public class dogsactive : MonoBehaviour {

	public Behaviour[] components;
	// One camera per player, indexed by gameplay.count.
	public GameObject[] cameras;

	public void disableComponents ()
	{
		for (int i = 0; i < components.Length; i++) {
			components [i].enabled = false;
		}
	}

	public void enableComponents ()
	{
		for (int i = 0; i < components.Length; i++) {
			components [i].enabled = true;
		}
	}

	public GameObject getActiveCamera ()
	{
		return cameras [gameplay.count];
	}
}
