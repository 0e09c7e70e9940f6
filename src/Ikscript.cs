using UnityEngine;

/// <summary>
/// Hand IK of the player model, on while it carries a rock.
/// </summary>
public class Ikscript : MonoBehaviour {

	public bool ikActive;
}
