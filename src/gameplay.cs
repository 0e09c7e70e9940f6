using UnityEngine;

/// <summary>
/// The chosen player, used as an index by the level's scripts.
/// </summary>
public class gameplay : MonoBehaviour {

	public static int count = 0;
}
