/*
 * Picks one playable character at startup. Every entry in Players is deactivated, then the entry
 * at index Count is activated and wired into the Hero's components. Players, Anim and
 * PlayersDeadBody are parallel arrays, so Count must be a valid index in each.
 */
using UnityEngine;

public class PlayerOn : MonoBehaviour {
	public GameObject QuestM;
	public GameObject[] Players;
	public Animator[] Anim;
	public Transform[] PlayersDeadBody;
	public int Count;
	public GameObject Hero;
	public GameObject Cfpp;

	public AudioClip MaleHurtSound;
	public AudioClip FemaleHurtSound;
	public GameObject MermaidChild;
	public GameObject AquaMan;
	public AnimationClip[] MermaidAttack;
	public AnimationClip[] AquaManAttack;
	// Use this for initialization
	void Start ()
	{
		for (int i=0; i < Players.Length; i++) {
			Players [i].SetActive (false);
		}
		playerOn ();
	}

	void playerOn ()
	{
		// If Hero is unassigned, nothing is activated and every character stays hidden. Only Count
		// 0 and 1 set the attack clip, touch zones and hurt voice. Other values still activate and
		// wire the model but leave those unchanged.
		if (Hero) {
			Players [Count].gameObject.SetActive (true);
			Hero.GetComponent<AttackTriggerC> ().mainModel = Players [Count];
			Hero.GetComponent<PlayerMecanimAnimationC> ().animator = Anim[Count];
			Hero.GetComponent<StatusC> ().deathBody = PlayersDeadBody[Count];
			Hero.GetComponent<OnTriggerWithOtherObjects>().Anim = Anim[Count];
			Hero.GetComponent<RemoveRock> ().anim = Anim [Count];
			Hero.GetComponent<OnTriggerWithOtherObjects> ().Player = Players [Count];
			if (Count == 0) {
				// Copies only the first clip into attackCombo element 0 and leaves the rest of the
				// combo unchanged. Example: with Count 0, attackCombo[0] becomes MermaidAttack[0].
				System.Array.Copy (MermaidAttack, Hero.GetComponent<AttackTriggerC> ().attackCombo, 1);
				Cfpp.GetComponent<TouchController> ().touchZones [0].Show (true);
				Cfpp.GetComponent<TouchController> ().touchZones [1].Hide (true);
				Hero.GetComponent<AttackTriggerC> ().sound.hurtVoice = FemaleHurtSound;
			}
			if (Count == 1) {
				System.Array.Copy (AquaManAttack, Hero.GetComponent<AttackTriggerC> ().attackCombo, 1);
				Cfpp.GetComponent<TouchController> ().touchZones [1].Show (true);
				Cfpp.GetComponent<TouchController> ().touchZones [0].Hide (true);
				Hero.GetComponent<AttackTriggerC> ().sound.hurtVoice = MaleHurtSound;
			}
		}
	}

	void Update ()
	{

	}
}
