using UnityEngine;

/// <summary>
/// Holds the animator of the chosen model for the rock actions; PlayerOn sets it.
/// </summary>
public class RemoveRock : MonoBehaviour {

	public Animator anim;
}
