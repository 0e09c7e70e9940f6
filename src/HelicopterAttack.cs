/*
 * Searches for a target tagged Ally or Player every frame. Once that target is within Distance, it
 * fires one bullet and then waits DelayTime seconds before it may fire again. Freeze is the latch
 * between Update and the Attack coroutine that enforces this gap.
 */
using UnityEngine;
using System.Collections;

public class HelicopterAttack : MonoBehaviour
{

    public Transform FollowTarget;

    public int atk;
    public int matk;


    public float Range = 200f;
    public Transform bulletPrefab;

    public Transform attackPoint;
    public float DelayTime = 10f;

    public bool Freeze;

    public float Distance = 20f;
        // Use this for initialization
        void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        FindPlayer();
        if (FollowTarget)
        {
            if ((FollowTarget.position - transform.position).magnitude <= Distance)
            {
                if (Freeze == false)
                {
                    Freeze = true;
                    StartCoroutine(Attack());
                }

            }
        }
	}

    void FindPlayer ()
    {
        // The last matching collider in the array wins, not the nearest, and FollowTarget keeps
        // its old value when nothing matches.
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, Range);
        int i = 0;
        while (i < hitColliders.Length) {
            if(hitColliders[i].CompareTag("Ally") || hitColliders[i].CompareTag("Player"))
            {
                FollowTarget = hitColliders[i].transform;
            }
            i++;
        }
    }

    IEnumerator Attack ()
    {
        // bulletPrefab must carry BulletStatusC; Setting gives the bullet this object's atk and
        // matk, the "Enemy" label and this GameObject.
        Transform bulletShootout = Instantiate(bulletPrefab, attackPoint.transform.position, attackPoint.transform.rotation) as Transform;
        bulletShootout.GetComponent<BulletStatusC>().Setting(atk, matk, "Enemy", this.gameObject);
        // With DelayTime 10, a target held in range gets one bullet every 10 seconds.
        yield return new WaitForSeconds(DelayTime);
        Freeze = false;
    }
}
