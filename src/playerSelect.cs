/*
 * Switches between three character views by count. For count 0, 1 or 2, playerselecton activates
 * exactly one of Firstperson, SecondPerson and ThirdPerson. It also shows one of touch zones 1, 9
 * or 8 and hides the other two. Start hides all three views, so none is visible until
 * playerselecton runs.
 */
using UnityEngine;

public class playerSelect : MonoBehaviour {
	public GameObject Weapon;
	public int count;
	public GameObject Hero;
	public GameObject Firstperson;
	public GameObject SecondPerson;
	public GameObject ThirdPerson;
	public GameObject CFPP;
	public GameObject MermaidChild;
	public GameObject AquaMan;

	// Use this for initialization
	void Start () {
		Firstperson.gameObject.SetActive (false);
		SecondPerson.gameObject.SetActive (false);
		ThirdPerson.gameObject.SetActive (false);
	}

	public void playerselecton(){
		if (Hero) {
			// Example: count 2 activates ThirdPerson, hides Weapon and shows touch zone 8. Weapon
			// is shown only for count 1. A count outside 0 to 2, or an unassigned Hero, changes
			// nothing.
			if (count == 0) {	
				Firstperson.gameObject.SetActive (true);
				SecondPerson.gameObject.SetActive (false);
				ThirdPerson.gameObject.SetActive (false);
				Weapon.gameObject.SetActive (false);
				CFPP.GetComponent<TouchController> ().touchZones [1].Show (true);
				CFPP.GetComponent<TouchController> ().touchZones [8].Hide (true);
				CFPP.GetComponent<TouchController> ().touchZones [9].Hide (true);
			}
			if (count == 1) {
				Firstperson.gameObject.SetActive (false);
				SecondPerson.gameObject.SetActive (true);
				ThirdPerson.gameObject.SetActive (false);
				Weapon.gameObject.SetActive (true);
				CFPP.GetComponent<TouchController> ().touchZones [1].Hide (true);
				CFPP.GetComponent<TouchController> ().touchZones [8].Hide (true);
				CFPP.GetComponent<TouchController> ().touchZones [9].Show (true);
			}
			if (count == 2) {
				Firstperson.gameObject.SetActive (false);
				SecondPerson.gameObject.SetActive (false);
				ThirdPerson.gameObject.SetActive (true);
				Weapon.gameObject.SetActive (false);
				CFPP.GetComponent<TouchController> ().touchZones [1].Hide (true);
				CFPP.GetComponent<TouchController> ().touchZones [8].Show (true);
				CFPP.GetComponent<TouchController> ().touchZones [9].Hide (true);
			}
		}
}
	
	// Update is called once per frame
	void Update () {
	
	}
}
