using UnityEngine;

/// <summary>
/// The direction arrow: turns to face its target every frame.
/// </summary>
public class arrow : MonoBehaviour {

	private Transform target;

	public void setTarget (Transform t)
	{
		target = t;
	}

	void Update ()
	{
		if (target)
			transform.LookAt (target);
	}
}
