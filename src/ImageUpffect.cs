using UnityEngine;

public class ImageUpffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Destroy(gameObject, 3f);
	}
	
	// Update is called once per frame
	void Update () {
		// Moves up 5 units per frame, so speed depends on frame rate. Start removes the image
		// after 3 seconds.
		gameObject.transform.position += new Vector3(0,5,0);
	}
}
