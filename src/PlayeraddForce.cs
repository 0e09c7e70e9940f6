/*
 * Reacts to objects touched by this trigger. Allies are reported to QuestManager and set
 * following, dead bodies play a timed bite cut scene, and cages are knocked away. Jet skis are
 * reported and replaced by a JetskiModel copy after an optional effect. QuestManager is looked up
 * once in Start.
 */
using UnityEngine;
using System.Collections;
public class PlayeraddForce : MonoBehaviour {

	public float Speed;
	private Rigidbody rb;
	public bool Swimming;
	private QuestManager QuestM;
	public GameObject DestroyJetskiEffect;
	public GameObject SwimmerDeathModel;
	public GameObject DiverDeathModel;
	public GameObject MainCam;
	public GameObject player;
	public Animator Anim;
	public AnimationClip BiteAnimation;
	public GameObject BloodParticles;
	public GameObject ParticlesPoint;
	public AudioClip BiteSound;
	public GameObject JetskiModel;

	// Use this for initialization
	void Start ()
	{
		QuestM=FindObjectOfType (typeof(QuestManager))as QuestManager;
		// Overrides any inspector value with 10.
		Speed = 10;
		SwimmerDeathModel.gameObject.SetActive (false);
		DiverDeathModel.gameObject.SetActive (false);
	}

	/// <summary>
	/// Runs for about four seconds. The death model matching the clone name appears and the
	/// camera's Switch goes to 1. Three bite animations with blood particles then play one second
	/// apart, and after a final second Switch returns to 0 and both models are hidden. Names must
	/// match exactly, including the (Clone) suffix.
	/// </summary>
	IEnumerator DeathCutScene (GameObject obj)
	{
		print (obj);
		if (obj.name == "Civilian_Male04(Clone)") {
			SwimmerDeathModel.gameObject.SetActive (true);
		}
		if (obj.name == "Hunter(Clone)") {
			DiverDeathModel.gameObject.SetActive (true);
			Instantiate (BloodParticles, DiverDeathModel.transform.position, DiverDeathModel.transform.rotation);
		}

		MainCam.GetComponent<VehicleCamera>().Switch = 1;
		if (BiteSound)
			GetComponent<AudioSource>().PlayOneShot (BiteSound);
		yield return new WaitForSeconds (1f);
		Anim.Play (BiteAnimation.name);
		Instantiate (BloodParticles, ParticlesPoint.transform.position, ParticlesPoint.transform.rotation);
		yield return new WaitForSeconds (1f);
		Anim.Play (BiteAnimation.name);
		Instantiate (BloodParticles, ParticlesPoint.transform.position, ParticlesPoint.transform.rotation);
		yield return new WaitForSeconds (1f);
		Anim.Play (BiteAnimation.name);
		Instantiate (BloodParticles, ParticlesPoint.transform.position, ParticlesPoint.transform.rotation);
		yield return new WaitForSeconds (1f);

		MainCam.GetComponent<VehicleCamera>().Switch =0;
		SwimmerDeathModel.gameObject.SetActive (false);
		DiverDeathModel.gameObject.SetActive (false);
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("Ally")) {
		QuestM.targetKilled (other.gameObject);
			other.gameObject.GetComponent<AIfriendC> ().allowFollowing = true;

		}

		if (other.gameObject.CompareTag ("DeadBody")) {
			// Destroy is deferred to the end of the frame, and the coroutine runs synchronously up
			// to its first yield, so obj.name is still readable for the name checks.
			Destroy (other.gameObject);
			StartCoroutine (DeathCutScene (other.gameObject));
		}

		if (other.gameObject.CompareTag ("Cage")) {
			other.gameObject.GetComponent<Rigidbody> ().useGravity = true;
			other.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			// Turns the cage into a falling dynamic body, gives it an impulse of 20 along this
			// object's forward, and removes it two seconds later.
			other.gameObject.GetComponent<Rigidbody> ().AddForce (transform.forward * 20, ForceMode.Impulse);
			Destroy (other.gameObject, 2);

		}

		if (other.gameObject.CompareTag ("JetSki")) {
			if (DestroyJetskiEffect) {
				Instantiate (DestroyJetskiEffect, other.gameObject.transform.position, other.gameObject.transform.rotation);
			}
			QuestM.targetKilled (other.gameObject);
			// The replacement uses a fixed Euler(90, 90, 0) rotation instead of the jet ski's own
			// rotation.
			Instantiate (JetskiModel, other.gameObject.transform.position, Quaternion.Euler(90f,90f,0f));
			Destroy (other.gameObject);

		}
	}
}
