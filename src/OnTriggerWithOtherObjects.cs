/*
 * Handles the hero's contact interactions. When the hero's trigger touches a tagged object,
 * OnTriggerEnter stores that object in a field and shows a UI button, and OnTriggerExit hides the
 * button again. The public button handlers then act on whichever object was stored last, often
 * reporting it to QuestManager.targetKilled and destroying or disabling it. Most handlers first
 * disable the main camera's VehicleCamera and start miancamon, which turns it back on 0.01 seconds
 * later. Counters on the component (count, FoodCount) carry progress across calls, and their
 * values decide when later steps unlock.
 */
using UnityEngine;
using System.Collections;

public class OnTriggerWithOtherObjects : MonoBehaviour {
	public GameObject QuestM;
	public GameObject Hero;
	public Animator Anim;
	public GameObject MainCam;
	public GameObject Player;
	public AudioClip PickUpSound;
	public AudioClip BoxOpensound;
	public GameObject Key;
	public GameObject PickButton;
	public GameObject DoorObject;
	public GameObject Door;
	public GameObject DoorPosition;
	public GameObject Doorbutton;
	public AnimationClip PickAnimation;
	public GameObject Treasure;
	public GameObject Treasurebutton;
	public GameObject Cage;
	public GameObject CageButton;
	/// <summary>
	/// Number of CageOpen calls so far. When it is exactly 2, the current cage's
	/// EnableDisableObjects runs. Start resets it to 0.
	/// </summary>
	public int count;
	public GameObject Food;
	public GameObject FoodPickButton;
	public GameObject FoodDropButton;
	/// <summary>
	/// Food picked so far. FoodPick shows House and House2 when it reaches exactly 2, and DropFood
	/// spawns this many FoodPrefab copies. Start does not reset it, so the inspector value is the
	/// starting count.
	/// </summary>
	public int FoodCount;
	public GameObject FoodPrefab;
	public GameObject PlayerDropPoint;
	public GameObject House;
	public GameObject Food1;
	public GameObject GoldItem;
	public GameObject GoldItemPickButton;
	public GameObject Rock;
	public GameObject RemoveRockButton;
	public Transform RockDestroyEffect;
	public GameObject House2;
	public GameObject[] RockModels;
	/// <summary>
	/// Hand-held rock models indexed by gameplay.count. Start hides only entries 0 and 1.
	/// </summary>
	public GameObject[] RockModelinHand;
	public GameObject PickRockModelButton;
	public GameObject DropRockModelButton;
	public GameObject PickRockModel;
	public GameObject DropRockModel;
	public int RockCount;

	// Use this for initialization
	void Start ()
	{
		// Every interaction button starts hidden, and OnTriggerEnter shows each one only while the
		// hero touches a matching tagged object. Each referenced object must be assigned in the
		// inspector, or these SetActive calls throw a NullReferenceException.
		RockCount=0;
		RockModelinHand[0].gameObject.SetActive (false);
		RockModelinHand[1].gameObject.SetActive (false);
		PickRockModelButton.gameObject.SetActive (false);
		DropRockModelButton.gameObject.SetActive (false);
		PickButton.gameObject.SetActive (false);
		Doorbutton.gameObject.SetActive (false);
		Treasurebutton.gameObject.SetActive (false);
		CageButton.gameObject.SetActive (false);
		FoodPickButton.gameObject.SetActive (false);
		FoodDropButton.gameObject.SetActive (false);
		GoldItemPickButton.gameObject.SetActive (false);
		count=0;
	}

	void Update ()
	{
	
	}

	/// <summary>
	/// Key is the object last stored by OnTriggerEnter for the Key tag. Its marker is turned off
	/// and its EnableDisableObjects runs before Destroy. Unity defers Destroy to the end of the
	/// frame, so all these calls still reach the live object.
	/// </summary>
	public void Pick ()
	{
		if (PickUpSound)
			GetComponent<AudioSource>().PlayOneShot (PickUpSound);
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		Key.GetComponent<MapMarker> ().isActive = false;
		Key.GetComponent<EnableDisableObjects> ().Execute ();
		Destroy (Key);
		PickButton.gameObject.SetActive (false);
		// The coroutine is started by a name string, so renaming miancamon breaks every caller at
		// runtime without a compile error.
		StartCoroutine ("miancamon");
	}

	public void DoorOpen ()
	{
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		// The hero is snapped onto DoorPosition's pose before the door's Animator is enabled.
		// Door, the trigger object, is destroyed, while DoorObject is a separate object and keeps
		// its enabled Animator.
		Hero.transform.position = DoorPosition.transform.position;
		Hero.transform.rotation = DoorPosition.transform.rotation;
		DoorObject.GetComponent<Animator> ().enabled = true;
		Door.GetComponent<MapMarker> ().isActive = false;
		Door.GetComponent<EnableDisableObjects> ().Execute ();
		Destroy (Door);
		Doorbutton.gameObject.SetActive (false);
		StartCoroutine ("miancamon");
	}

	public void TreasureOpen ()
	{
		if (BoxOpensound)
			GetComponent<AudioSource>().PlayOneShot (BoxOpensound);
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		Treasure.GetComponent<MapMarker> ().isActive = false;
		Treasure.GetComponent<EnableDisableObjects> ().Execute ();
		QuestM.GetComponent<QuestManager>().targetKilled (Treasure);
		// Children are looked up by exact name. If a child named CFX2_ShinyItem or Position is
		// missing, Find returns null and the following access throws.
		Treasure.transform.Find ("CFX2_ShinyItem").gameObject.SetActive (false);
		Hero.transform.position = Treasure.transform.Find ("Position").transform.position;
		Hero.transform.rotation = Treasure.transform.Find ("Position").transform.rotation;
		// Retagging takes the chest out of the MyChest checks in OnTriggerEnter and OnTriggerExit,
		// so its open button is not shown for it again.
		Treasure.tag = "Nothing";
		Treasurebutton.gameObject.SetActive (false);
		StartCoroutine ("miancamon");
	}

	public void CageOpen ()
	{
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		// Counts cages opened across calls. Example: opening the first cage makes count 1 and
		// skips Execute. Opening the second makes count 2 and runs that cage's
		// EnableDisableObjects. A third would make count 3 and skip it again.
		count++;
		Hero.transform.position = Cage.transform.Find ("Position").transform.position;
		Hero.transform.rotation = Cage.transform.Find ("Position").transform.rotation;
		Cage.transform.Find ("Capsule (1)").GetComponent<Animator> ().enabled = true;
		Cage.transform.Find ("CFX2_PickupDiamond2").gameObject.SetActive (false);
		Cage.GetComponent<BoxCollider> ().enabled = false;

		if (Cage.name == "Cage 1") {
		}
		if (Cage.name == "Cage 2") {
		}

		if (count == 2) {
			Cage.GetComponent<EnableDisableObjects> ().Execute ();
		}
		CageButton.gameObject.SetActive (false);
		StartCoroutine ("miancamon");
	}

	public void FoodPick ()
	{
		if (PickUpSound)
			GetComponent<AudioSource>().PlayOneShot (PickUpSound);
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		// Destroy is deferred to the end of the frame, so reading Food's MapMarker after it is
		// still valid here. House and House2 are shown only when the count is exactly 2, so picks
		// past 2 do not trigger it again.
		FoodCount++;
		Destroy (Food);
		print (FoodCount);
		Food.GetComponent<MapMarker> ().isActive = false;
		FoodPickButton.gameObject.SetActive (false);
		if (FoodCount == 2) {
			House.gameObject.SetActive (true);
			House2.gameObject.SetActive (true);
		}
		StartCoroutine ("miancamon");
	}

	public void DropFood ()
	{
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		QuestM.GetComponent<QuestManager>().targetKilled (Food1);
		Destroy (Food1);
		FoodDropButton.gameObject.SetActive (false);
		// Spawns one FoodPrefab per picked food, stepping one unit along world x from the drop
		// point. With FoodCount 2, they land at offsets +0 and +1.
		for (int i=0; i < FoodCount; i++) {
			Instantiate (FoodPrefab, PlayerDropPoint.transform.position + new Vector3 (i, 0, 0), PlayerDropPoint.transform.rotation);
		}
		StartCoroutine ("miancamon");
	}

	public void GoldItemPick ()
	{
		if (PickUpSound)
			GetComponent<AudioSource>().PlayOneShot (PickUpSound);
		// Unlike the other handlers, this one leaves the camera script untouched and starts no
		// coroutine.
		QuestM.GetComponent<QuestManager>().targetKilled (GoldItem);
		GoldItemPickButton.gameObject.SetActive (false);
		Destroy (GoldItem);
	}

	public void RemoveRock ()
	{
		RemoveRockButton.gameObject.SetActive (false); 
		// The destroy effect is optional, and Rock is removed either way. OnTriggerEnter never
		// assigns Rock, so it acts on whatever object the field already holds.
		if (RockDestroyEffect)
			Instantiate (RockDestroyEffect, Rock.transform.position, Rock.transform.rotation);
		Destroy (Rock);
	}

	public void PickRockModels ()
	{
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		PickRockModel.GetComponent<EnableDisableObjects> ().Execute ();
		Destroy (PickRockModel);
		// Turns on the player's IK and shows the hand model chosen by gameplay.count.
		// DropRockModels reverses both using the same index, so gameplay.count must not change
		// between pick and drop, or a different hand model is hidden.
		Player.GetComponent<Ikscript> ().ikActive = true;
		RockModelinHand [gameplay.count].gameObject.SetActive (true);
		PickRockModelButton.gameObject.SetActive (false);
		StartCoroutine ("miancamon");
	}

	public void DropRockModels ()
	{
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		RockModelinHand [gameplay.count].gameObject.SetActive (false);
		Player.GetComponent<Ikscript> ().ikActive = false;
		DropRockModel.GetComponent<EnableDisableObjects> ().Execute ();
		Hero.transform.position = DropRockModel.transform.Find ("Position").transform.position;
		Hero.transform.rotation = DropRockModel.transform.Find ("Position").transform.rotation;
		// Shows the placed Rock child and hides the Particle child of this drop spot.
		DropRockModel.transform.Find ("Rock").gameObject.SetActive (true);
		DropRockModel.transform.Find ("Particle").gameObject.SetActive (false);
		DropRockModel.GetComponent<BoxCollider> ().enabled = false; 
		DropRockModel.GetComponent<MapMarker> ().isActive = false;
		DropRockModelButton.gameObject.SetActive (false);
		// Only the drop spot named exactly DropRock (5) counts toward the quest.
		if (DropRockModel.name == "DropRock (5)") {
			QuestM.GetComponent<QuestManager> ().targetKilled (DropRockModel);
		}
		StartCoroutine ("miancamon");
	}

	IEnumerator miancamon ()
	{
		// WaitForSeconds uses scaled time, so the camera script stays off for at least one frame.
		// With Time.timeScale at 0, it would never resume.
		yield return new WaitForSeconds (0.01f);
		MainCam.GetComponent<VehicleCamera> ().enabled = true;
	}

	void OnTriggerEnter (Collider other)
	{
		// Each tag check is independent, and the last object entered for a tag overwrites the
		// stored reference. OnTriggerExit hides the button but keeps the reference.
		if (other.gameObject.CompareTag ("Key")) {
			Key = other.gameObject;
			PickButton.gameObject.SetActive (true);
		}
		if (other.gameObject.CompareTag ("HouseDoor")) {
			Doorbutton.gameObject.SetActive (true);
			Door = other.gameObject;
		}
		if (other.gameObject.CompareTag ("MyChest")) {
			Treasurebutton.gameObject.SetActive (true);
			Treasure = other.gameObject;
		}
		if (other.gameObject.CompareTag ("Object")) {
			// A House-named Object completes its quest target on contact alone and is deactivated
			// at once, with no button involved.
			if (other.gameObject.name == "House") {
				QuestM.GetComponent<QuestManager>().targetKilled (other.gameObject);
				other.gameObject.GetComponent<MapMarker> ().isActive = false;
				other.gameObject.SetActive (false);
			}

			if (other.gameObject.name == "MyChest") {
			}
		}
		if (other.gameObject.CompareTag ("Cage")) {
			Cage = other.gameObject;
			CageButton.gameObject.SetActive (true);
		}

		if (other.gameObject.CompareTag ("mouth_food")) {
			Food = other.gameObject;
			FoodPickButton.gameObject.SetActive (true);
		}

		if (other.gameObject.CompareTag ("DropFood")) {
			Food1 = other.gameObject;
			FoodDropButton.gameObject.SetActive (true);
		}

		if (other.gameObject.CompareTag ("GoldItem")) {
			GoldItem = other.gameObject;
			GoldItemPickButton.gameObject.SetActive (true);
		}

		if (other.gameObject.CompareTag ("Ally")) {
			
			// The ally starts following and its BoxCollider is turned off. No reference is stored
			// and no button is shown.
			other.gameObject.GetComponent<AIfriendC> ().allowFollowing = true;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			other.gameObject.GetComponent<EnableDisableObjects> ().Execute ();
		}

		if (other.gameObject.CompareTag ("RockModel")) {
			PickRockModel = other.gameObject;
			PickRockModelButton.gameObject.SetActive (true);
		}
		if (other.gameObject.CompareTag ("DropRockModel")) {
			DropRockModel = other.gameObject;
			DropRockModelButton.gameObject.SetActive (true);
		}

	}

	void OnTriggerExit (Collider other)
	{
		// Only hides buttons. The Object and Ally tags have no exit handling.
		if (other.gameObject.CompareTag ("Key")) {
			PickButton.gameObject.SetActive (false);
		}
		if (other.gameObject.CompareTag ("HouseDoor")) {
			Doorbutton.gameObject.SetActive (false);
		}
		if (other.gameObject.CompareTag ("MyChest")) {
			Treasurebutton.gameObject.SetActive (false);
		}
		if (other.gameObject.CompareTag ("Cage")) {
			CageButton.gameObject.SetActive (false);
		}
		if (other.gameObject.CompareTag ("mouth_food")) {
			FoodPickButton.gameObject.SetActive (false);
		}
		if (other.gameObject.CompareTag ("DropFood")) {
			FoodDropButton.gameObject.SetActive (false);
		}
		if (other.gameObject.CompareTag ("GoldItem")) {
			GoldItemPickButton.gameObject.SetActive (false);
		}
		if (other.gameObject.CompareTag ("RockModel")) {
			PickRockModelButton.gameObject.SetActive (false);
		}
		if (other.gameObject.CompareTag ("DropRockModel")) {
			DropRockModelButton.gameObject.SetActive (false);
		}
	}
}
