/*
 * Fires a skill projectile from attackPoint when Fire2 is held or J is pressed, one shot at a
 * time. Two flags gate it: allowAttack here and Fireball on the Hero's AttackTriggerC. Both are
 * cleared on firing and set again by allowattackFuncion.
 */
using UnityEngine;
using System.Collections;

public class playerattackIK : MonoBehaviour {
	public GameObject controls;
	public Animator anim;
	public GameObject attackPoint;
	public Transform SkillPrefab;
	int str;
	int matk;
	private bool allowAttack = true;
	public AudioClip FireSound;
	public GameObject Hero;
	public GameObject Player;
	public AnimationClip FlyFireAnimation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetButton is true on every frame the button is held, so holding it refires as soon as
		// the gate reopens. That happens about every 1.2 seconds: a 0.6 s windup plus a 0.6 s
		// delay.
		if (CFInput.GetButton ("Fire2") || Input.GetKeyDown (KeyCode.J)) {
			{
				if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball) {
					print ("aqua");
					allowAttack = false;
					Hero.GetComponent<AttackTriggerC> ().Fireball = false;
					StartCoroutine (ShootPunchSwimming ());
				}
			}
			}
		}

	IEnumerator ShootPunchSwimming () {
		anim.SetLayerWeight(anim.GetLayerIndex("Arm"),1);
		anim.SetLayerWeight(anim.GetLayerIndex("Body"),1);
		anim.GetComponent<Animator>().SetBool("Attack",true);
		yield return new WaitForSeconds (0.6f);
		// Attack stats are read from this object's StatusC after the windup, so changes made
		// during the 0.6 s wait are used.
		str = GetComponent<StatusC>().addAtk;
		matk=GetComponent<StatusC>().addMatk;

		if (FireSound) {
			GetComponent<AudioSource> ().PlayOneShot (FireSound);
		}
		Transform bulletShootout = Instantiate (SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation)as Transform;
		bulletShootout.GetComponent<BulletStatusC>().Setting(str,matk,"Player",gameObject);
		// Invoke uses a name string, so allowattackFuncion must keep this exact name. Otherwise
		// the flags are never reset and firing stops for good.
		Invoke("allowattackFuncion",0.6f);
}

	void allowattackFuncion(){
		anim.SetLayerWeight (anim.GetLayerIndex ("Arm"), 0);
		anim.SetLayerWeight (anim.GetLayerIndex ("Body"), 0);
		anim.GetComponent<Animator> ().SetBool ("Attack", false);

		allowAttack = true;
		Hero.GetComponent<AttackTriggerC> ().Fireball = true;
	}
}
