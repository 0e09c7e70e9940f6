/*
 * Scores and destroys the objects the hammer's trigger touches, and grows the hammer as the score
 * rises. OnTriggerEnter picks a branch by the object's tag, gated by HammerLevel. That branch
 * advances the quest counter matching QM.levelno, adds points through ObjPointUp and untags the
 * object, then shatters it with a TriangleExplosion or, for enemies, damages and removes it.
 * ObjPointUp updates the score text, raises HammerLevel at 300, 600 and 1500 points with a larger
 * hammer, particles and camera distance, and calls Success for the point-based quests. QM is found
 * in Start, so a QuestManager must be in the scene before any trigger fires.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
public class HammerTrigger : MonoBehaviour {

    /// <summary>
    /// Looked up once in Start; this code reads its level number, score and count texts and
    /// allowGameOver flag.
    /// </summary>
    private QuestManager QM;
    /// <summary>
    /// Running point total; it only grows, and only through ObjPointUp.
    /// </summary>
    public int ObjPoint;
    /// <summary>
    /// Quest progress count; nothing here resets it, so one instance counts toward a single quest.
    /// </summary>
    public int ObjCount;

    public GameObject hammer;
	public GameObject MainCamera;
	public GameObject Ps;

	public GameObject LevelupImage;
	public GameObject LevelupImagePrefab;
    public GameObject LevelMaxImagePrefab;

	public GameObject Canvas;

	/// <summary>
	/// Ranges from 1 to 4; each level unlocks one more tag branch in OnTriggerEnter, and level 4 is
	/// the last.
	/// </summary>
	public int HammerLevel=1;

    public AudioClip DestroySound;
    public AudioClip WoodDestroySound;

    public Transform Explosion;
    // Use this for initialization
    void Start () {
        QM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    /// <summary>
    /// The three level checks run in order within one call, so a big gain can skip a level. At 550
    /// points and level 1, adding 100 gives 650: the first check sets level 2, then the second sets
    /// level 3 in the same call, spawning two level-up images.
    /// </summary>
    public void ObjPointUp(int Point)
    {
        ObjPoint += Point;
        QM.ObjectScore.text = ObjPoint.ToString();

		if (ObjPoint >= 300 && HammerLevel ==1) {

			HammerLevel = 2;
			// The image is instantiated at world (11, 35, 0), then SetParent with
			// worldPositionStays false keeps those numbers as its local position under the Canvas.
			GameObject Image = Instantiate (LevelupImagePrefab, new Vector3 (11f, 35f, 0f), LevelupImage.transform.rotation) as GameObject;
			Image.transform.SetParent (Canvas.transform, false);
            hammer.gameObject.transform.localScale = new Vector3 (0.1809827f, 0.1809827f, 0.1809827f);
			Ps.GetComponent<ParticleSystem> ().startSize = 5f;

			MainCamera.GetComponent <VehicleCamera> ().Angle = 20f;
			MainCamera.GetComponent <VehicleCamera> ().height = 1.7f;
			MainCamera.GetComponent <VehicleCamera> ().distance = 6f;
		}

		if (ObjPoint >= 600 && HammerLevel ==2) {
			HammerLevel = 3;
			GameObject Image = Instantiate (LevelupImagePrefab, new Vector3 (11f, 35f, 0f), LevelupImage.transform.rotation) as GameObject;
			Image.transform.SetParent (Canvas.transform, false);
            hammer.gameObject.transform.localScale = new Vector3 (0.2309827f, 0.2309827f, 0.2309827f);
			Ps.GetComponent<ParticleSystem> ().startSize = 7f;
			MainCamera.GetComponent <VehicleCamera> ().Angle = 20f;
			MainCamera.GetComponent <VehicleCamera> ().height = 2f;
			MainCamera.GetComponent <VehicleCamera> ().distance = 8f;
		}

		if (ObjPoint >= 1500 && HammerLevel ==3) {
			HammerLevel = 4;
			// The final step uses the max-level image instead of the level-up one.
			GameObject Image = Instantiate (LevelMaxImagePrefab, new Vector3 (11f, 35f, 0f), LevelupImage.transform.rotation) as GameObject;
			Image.transform.SetParent (Canvas.transform, false);
            hammer.gameObject.transform.localScale = new Vector3 (0.2809827f, 0.2809827f, 0.2809827f);
			Ps.GetComponent<ParticleSystem> ().startSize = 9f;
			MainCamera.GetComponent <VehicleCamera> ().Angle = 20f;
			MainCamera.GetComponent <VehicleCamera> ().height = 1.7f;
			MainCamera.GetComponent <VehicleCamera> ().distance = 10f;
		}

        // These point goals are checked on every call once reached, so Success runs again for each
        // later gain; Success itself acts only while QM.allowGameOver is true.
        if (QM.levelno == 5)
        {
            if(ObjPoint >= 1500)
            {
               
                    Success();

            }
        }

        if (QM.levelno == 9)
        {
            if (ObjPoint >= 3000)
            {
               
                    Success();

            }
        }




    }
    /// <summary>
    /// Reports the win to QM by passing targetKilled a fresh GameObject named "Success"; a new one
    /// is created on every call that passes the allowGameOver check.
    /// </summary>
    public void Success()
    {
        if (QM.allowGameOver)
        {
            string successKey = "Success";
            GameObject successObj = new GameObject(successKey);
            QM.targetKilled(successObj.gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Logs the current hammer level on every trigger contact.
        print(HammerLevel);
        // Each tag block runs independently, but a block untags the object. Later blocks in the
        // same call then no longer match it, and a second contact never scores twice.
        if (other.gameObject.CompareTag("DesObjLevel1") && HammerLevel >=1)
        {
            // quest level 00
            if(QM.levelno == 0)
            {
                if(other.gameObject.name == "Lamppost")
                {
                    // The quest count is updated before ObjPointUp, so both paths can call Success
                    // on the same hit.
                    ObjCount += 1;
                    QM.CountObjects.text = ObjCount.ToString();

                    if(ObjCount >= 10)
                    {
                        Success();
                    }
                }
            }

            // quest level 02
            if (QM.levelno == 2)
            {
                if (other.gameObject.name == "Mailbox")
                {
                    ObjCount += 1;
                    QM.CountObjects.text = ObjCount.ToString();

                    if (ObjCount >= 10)
                    {
                        Success();
                    }
                }
            }
            
            



            // Level 1 objects are worth 10 points, level 2 objects 20, level 3 objects 30, level 4
            // objects 40 and enemies 100.
            ObjPointUp(10);
            other.gameObject.tag = "Untagged";

            // These names count as wooden and play WoodDestroySound if one is set, otherwise
            // nothing; every other name falls through to DestroySound.
            if (other.gameObject.name == "Boxes" || other.gameObject.name == "Tree" || other.gameObject.name == "Mailbox" ||
               other.gameObject.name == "Box1" || other.gameObject.name == "Pack" || other.gameObject.name == "Box2" ||
               other.gameObject.name == "Poll")
            {
                if (WoodDestroySound)
                {
                    GetComponent<AudioSource>().PlayOneShot(WoodDestroySound);
                }
                
            }
            else if (DestroySound)
            {
                GetComponent<AudioSource>().PlayOneShot(DestroySound);
            }

            // The coroutine runs on this component, so it stops if the hammer's object is
            // deactivated or destroyed. On its own it disables the target's collider, spawns the
            // fragments and destroys the target after a second.
            other.gameObject.AddComponent<TriangleExplosion>();

            StartCoroutine(other.gameObject.GetComponent<TriangleExplosion>().SplitMesh(true));

    

        }
        if (other.gameObject.CompareTag("DesObjLevel2") && HammerLevel >=2)
        {
            // Quest level 01
            if (QM.levelno == 1)
            {
                if (other.gameObject.name == "Fence1")
                {
                    ObjCount += 1;
                    QM.CountObjects.text = ObjCount.ToString();

                    if (ObjCount >= 10)
                    {
                        Success();
                    }
                }
            }

            // Quest level 07
            if(QM.levelno == 7)
            {
                // Level 7 uses the same Fence1 target as level 1 but needs 30 hits.
                if (other.gameObject.name == "Fence1")
                {
                    ObjCount += 1;
                    QM.CountObjects.text = ObjCount.ToString();

                    if (ObjCount >= 30)
                    {
                        Success();
                    }
                }
            }



            ObjPointUp(20);
            other.gameObject.tag = "Untagged";
            if (DestroySound)
            {
                GetComponent<AudioSource>().PlayOneShot(DestroySound);
            }




            other.gameObject.AddComponent<TriangleExplosion>();

            StartCoroutine(other.gameObject.GetComponent<TriangleExplosion>().SplitMesh(true));
        }
		// Enemies take 500 damage through StatusC when they have it, then are destroyed outright
		// at the end of this block with no fragment effect.
		if (other.gameObject.CompareTag ("Enemy") && HammerLevel >=3) {
            if (other.gameObject.GetComponent<StatusC>())
            {
                other.gameObject.GetComponent<StatusC>().OnDamage(500, 0);
            }

            // Only an object named MachinegunTurret gets the Explosion prefab at its position and
            // rotation.
            if(other.gameObject.name == "MachinegunTurret")
            {
                Instantiate(Explosion, other.gameObject.transform.position, other.gameObject.transform.rotation);
            }
            

            // Quest leve 06
            if (QM.levelno == 6)
            {
                
                    ObjCount += 1;
                    QM.CountObjects.text = ObjCount.ToString();

                    if (ObjCount >= 2)
                    {
                        Success();
                    }
                
            }


            // Quest level 08
            if (QM.levelno == 8)
            {

                ObjCount += 1;
                QM.CountObjects.text = ObjCount.ToString();

                if (ObjCount >= 3)
                {
                    Success();
                }

            }

            // quest level 03
            if (QM.levelno == 3)
            {

                ObjCount += 1;
                QM.CountObjects.text = ObjCount.ToString();

                if (ObjCount >= 2)
                {
                    Success();
                }

            }


            ObjPointUp(100);
			other.gameObject.tag = "Untagged";
				Destroy (other.gameObject);
		}

        if (other.gameObject.CompareTag("DesObjLevel3") && HammerLevel >= 3)
        {
            // Quest level 04
            if(QM.levelno == 4)
            {
                // Any of the five pipe pieces counts toward the ten hits needed for quest 4.
                if (other.gameObject.name == "Pipe1A" || other.gameObject.name == "Pipe1B" || other.gameObject.name == "Pipe1C" ||
                    other.gameObject.name == "Pipe1D" || other.gameObject.name == "Pipe1E")
                {
                    ObjCount += 1;
                    QM.CountObjects.text = ObjCount.ToString();

                    if (ObjCount >= 10)
                    {
                        Success();
                    }

                }
            }


            ObjPointUp(30);
            
            other.gameObject.tag = "Untagged";
            
            if (DestroySound)
            {
                GetComponent<AudioSource>().PlayOneShot(DestroySound);
            }
            

            other.gameObject.AddComponent<TriangleExplosion>();
            
            StartCoroutine(other.gameObject.GetComponent<TriangleExplosion>().SplitMesh(true));
        }
        // Level 4 objects have no quest counter; they only give points and fragments.
        if (other.gameObject.CompareTag("DesObjLevel4") && HammerLevel >= 4)
        {
            ObjPointUp(40);
            other.gameObject.tag = "Untagged";

            if (DestroySound)
            {
                GetComponent<AudioSource>().PlayOneShot(DestroySound);
            }
            


            other.gameObject.AddComponent<TriangleExplosion>();
           
            StartCoroutine(other.gameObject.GetComponent<TriangleExplosion>().SplitMesh(true));
        }

    }

    
}
