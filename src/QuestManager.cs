/*
 * Runs one quest level from setup to result. Start loads the saved score and either starts the
 * tutorial or calls getQuest for the saved quest number. getQuest places the player, enemies,
 * timer and cutscene model and takes the target names and counts from Quests. Gameplay objects
 * report hits through reached, consumed or targetKilled, which lower Amount; Update counts down
 * Timeleft and watches for every Amount entry reaching zero, then calls questSuccessfull, and a
 * timeout calls GameOver. The success button leads to startNext and questProgression, which save
 * the next quest and score to PlayerPrefs and reload the level scene, while the pause, info and
 * result panels use Time.timeScale to stop or nearly stop play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Expects Quests, Tutorials, CLProgress, LevelCutScenes, dogsactive and an AudioSource on the same
/// GameObject, since it reaches all of them through GetComponent.
/// </summary>
public class QuestManager : MonoBehaviour {

	[Header("GUIFunctions Variables")]
	public Image pauseWindow;
	public Image infoBox;
	public Button infoBoxOk;
	public Image successBox;
	public Image gameOver;
	public Image rateBox;
	public Image questInfoPanel;
	private bool   showWindow;
	private GameObject player;
    /// <summary>
    /// Indexed by gameplay.count in Restart, Revive and StartOk, so it must hold an entry for every
    /// value that index can take.
    /// </summary>
    public GameObject[] playerList = new GameObject[3];

    private bool   allowEat = true;
	private float  eatProgress = 1f;
	[Header("QuestManager Variables")]
	[Space(20)]

	public int		questNum;
	public bool		tutorial = true;
	private string[]target = new string[9];
	[HideInInspector]
	public int[]    Amount = new int[12];
	private bool	celebration = true;
	public GameObject	zone1enemies;
	public GameObject	zone2enemies;
	public GameObject[]	ZoneEnemies;
	public GameObject	CFPP;
	public GameObject[] arrow;
	public GameObject[] points;
	public GameObject[] zonePositions;
	public GameObject[] players;
	public Canvas		canvas;
	public GameObject	CutSceneCam;
    [HideInInspector]
	public bool			lastQuest = false;
	[HideInInspector]
	public int			 destinations;
	public int questId;
	
    private string       questStatement = string.Empty;
	public Image gameOverPanel;
	public Image Notifier;
	public Image	panel;
	private Vector3 pivot;
	/// <summary>
	/// Vertical position for the next target icon; setPivot lowers it by 87.36 per placed icon and
	/// questProgression puts it back to 190.13.
	/// </summary>
	private float   pivotPoint = 190.13f;
	
    public GameObject[] animals = new GameObject[3];
	[HideInInspector]
	public int			counter = 0;
	[HideInInspector]
	public bool			pause;
	[HideInInspector]
	public bool			celebrate;
	[HideInInspector]
    public bool         death;
    [HideInInspector]
	public bool			timeDeath;
    [HideInInspector]
    public bool         startQuest;
    /// <summary>
    /// Set once to 100 and only ever read through getTime.
    /// </summary>
    private double       time = 100;
    private bool        decreaseTime = true;
    private QuestProgress questProgress;

	public AudioClip successSound;
	public AudioClip failureSound;
    public Image SkipWindow;
    /// <summary>
    /// Static, so it survives scene loads. It is 0 until the first game over and is put back to 0
    /// by startNext, SkipLevel and Home.
    /// </summary>
    public static int skipvalue = 0;
    public GameObject Joystick;
    public EasyJoystick Joystick1;
    public bool startok= true;
    public bool allowGameOver = true;
    public GameObject Pause;
    public GameObject info;
    public int TotalScore;
    public int ScorePoints;
    public Text ScoreText;
    bool pauseToggle;
    public int playerunlock;
    public int levelno;
    public GameObject[] Levels;
    public GameObject PlayerCfpp;
    public bool KeepTimming;
    /// <summary>
    /// Seconds left on the level clock. getQuest sets it per quest and Update lowers it only while
    /// KeepTimming is true.
    /// </summary>
    public float Timeleft = 0;
    public Text TimerText;
    /// <summary>
    /// One-shot latch: it starts true and is cleared when the clock reaches zero, so the timeout
    /// calls GameOver only once.
    /// </summary>
    public bool Gameover;
    public GameObject MainCam;
    public bool startcutscene = false;

    public GameObject Healthbar;
    public GameObject NotifyPanel;
    public Text NotifyText;
    public GameObject[] CutsceneModel;
    public GameObject TimerPanel;
    public GameObject ObjectScorePanel;
    public GameObject CountObjectsPanel;
    public Text ObjectScore;
    public Text CountObjects;
    public Text TotalCountObjects;
    public Material SkyBoxFirst;
    public Material SkyboxSecond;
    public GameObject DirectionLight;


    /// <summary>
    /// Swaps to the second skybox, uses a mid-grey ambient light and sets the directional light's
    /// intensity to zero. SkyBoxFirst is never put back here, so the night look lasts until the
    /// scene is reloaded.
    /// </summary>
    public void NightMode()
    {
        RenderSettings.skybox = SkyboxSecond;
        RenderSettings.ambientLight = new Color(0.5f, 0.5f, 0.5f);
        DirectionLight.GetComponent<Light>().intensity = 0;
        
    }
	void Start()
	{
        CutSceneModelsOff();
        startcutscene = false;
        KeepTimming = false;
        Timeleft = 120;
        Gameover = true;
		// Every zone's enemies start hidden; getQuest then turns on only the current quest's zone.
		for (int i = 0; i < ZoneEnemies.Length; i++)
		{
			ZoneEnemies[i].gameObject.SetActive(false);
		}
        TotalScore = PlayerPrefs.GetInt("TotalScore");
        ShowScore();
       
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		death = false;
		celebrate = false;
		CutSceneCam.SetActive(false);
		// Cached for QuestSuccessRoutine and questProgression, which set flags on it.
		questProgress  = FindObjectOfType ((typeof(QuestProgress))) as QuestProgress;
		zone1enemies.SetActive(false);
		lastQuest = false;
		gameOver.gameObject.SetActive(false);
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install skips the tutorial
        // and starts at quest 0.
        if(PlayerPrefs.GetInt("Tutorial") == 1)
            tutorial=true;
        else
            tutorial = false;

        if (tutorial)
        {
            GetComponent<Tutorials>().tutorialOk();
        }           
        else
        {
            setQuestID(PlayerPrefs.GetInt("Quest"));

        }
		
	}
    /// <summary>
    /// Each AddN coroutine waits 1.5 scaled seconds and then shows an interstitial. They differ
    /// only in the number passed, which Update picks by questId.
    /// </summary>
    IEnumerator Add1()
    {
        yield return new WaitForSeconds(1.5f);
        ConsoliAds.Instance.ShowInterstitial(6);
    }
    IEnumerator Add2()
    {
        yield return new WaitForSeconds(1.5f);
        ConsoliAds.Instance.ShowInterstitial(7);
    }
    IEnumerator Add3()
    {
        yield return new WaitForSeconds(1.5f);
        ConsoliAds.Instance.ShowInterstitial(8);
    }
    IEnumerator Add4()
    {
        yield return new WaitForSeconds(1.5f);
        ConsoliAds.Instance.ShowInterstitial(9);
    }
    IEnumerator Add5()
    {
        yield return new WaitForSeconds(1.5f);
        ConsoliAds.Instance.ShowInterstitial(10);
    }

    /// <summary>
    /// Splits the seconds into minutes and rounded seconds, e.g. 119.6 gives 1 minute and
    /// round(59.6) = 60 seconds, which the carry below turns into "02:00".
    /// </summary>
    public void UpdateLevelTimer(float totalSeconds)
    {
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);
        string formatedSeconds = seconds.ToString();

        // Rounding can reach 60 seconds, so this moves it into the minutes and no "01:60" is
        // shown.
        if (seconds == 60)
        {
            seconds = 0;
            minutes += 1;
        }
        TimerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
    }
	void Update()
	{

        // Runs off scaled delta time, so the clock stops while timeScale is 0 and barely moves at
        // 0.001.
        if (KeepTimming) { Timeleft -= Time.deltaTime; }
        UpdateLevelTimer(Timeleft);
        // Timeleft is clamped to 0 and KeepTimming is cleared so the display stays at "00:00"
        // after the timeout.
        if (Timeleft <= 0 && Gameover)
        {
            print("GameOver");
            Gameover = false;
            KeepTimming = false;
            Timeleft = 0;
            GameOver();
        }
        
		if (!startok)
		{
			startok = true;
		}
		if (Input.GetKeyDown(KeyCode.L))
		{
			counter = 0;
		}
		if (startQuest)
		{
			
			// Counts the targets already finished; the quest is complete only when this equals the
			// number of entries in Amount.
			for (int index = 0; index < Amount.Length; index++)
			{
				if (Amount[index] == 0)
				{
					counter ++;
				}
			}
			
			// Toggles only the pause flag, not timeScale. Pausing is refused once two or more
			// targets are at zero, but unpausing is always allowed.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (!pause && counter < 2)
				{
					pause = true;
					
				}else
				{
					pause = false;
				}
			}
			// Forces the count to full length, so the success branch below runs this frame
			// whatever the remaining amounts are.
			if (Input.GetKeyDown(KeyCode.L))
			{
				counter = Amount.Length;
				startQuest = true;
			}
			// Quests 0 to 10 each trigger success once, because startQuest is cleared, and they
			// cycle through Add1 to Add5 in turn (quest 5 uses Add1 again). Any other questId
			// never completes here.
			if (counter == Amount.Length && questId == 0)
			{
				startQuest = false;
				questSuccessfull();
                StartCoroutine(Add1());
            }
            if (counter == Amount.Length && questId == 1)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add2());
            }
            if (counter == Amount.Length && questId == 2)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add3());
            }
            if (counter == Amount.Length && questId == 3)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add4());
            }
            if (counter == Amount.Length && questId == 4)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add5());
            }
            if (counter == Amount.Length && questId == 5)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add1());
            }
            if (counter == Amount.Length && questId == 6)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add2());
            }
            if (counter == Amount.Length && questId == 7)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add3());
            }
            if (counter == Amount.Length && questId == 8)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add4());
            }
            if (counter == Amount.Length && questId == 9)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add5());
            }
            if (counter == Amount.Length && questId == 10)
            {
                startQuest = false;
                questSuccessfull();
                StartCoroutine(Add1());
            }
			// Cleared so the next frame counts from zero.
			counter = 0;
		}
	}
	IEnumerator IdleWait()
	{
		string show = string.Empty;
		yield return new WaitForSeconds(2f);
		if (questId == 0)
		{
            
		}else
		{
			show = "Quest " + questId + "\nYour Targets are : \n";
			for (int index = 0; index < target.Length; index++) 
			{
				show = show +""+ target[index] + " , ";
			}
			show = string.Empty;
		}
		
	}
	
	public bool questStarted()
	{
		return startQuest;
	}

    public double getTime()
    {
        return time;
    }
	
	/// <summary>
	/// Stops the clock first so the 6-second celebration cannot run into a timeout game over.
	/// </summary>
	public void questSuccessfull()
	{
		 KeepTimming = false;
		StartCoroutine (QuestSuccessRoutine ());
		disableArrow ();

	}
	
	/// <summary>
	/// Hides the direction arrow of the currently selected player (index gameplay.count).
	/// </summary>
	public void disableArrow()
	{
		 this.arrow [gameplay.count].gameObject.SetActive (false);
		
	}
	
	/// <summary>
	/// Clears the target icons, records the finished quest with CLProgress, then raises questId
	/// before saving it, so the next load resumes at the following quest. It adds 500 points and
	/// saves the new total, e.g. 1200 becomes 1700 under TotalScore, and then reloads the level
	/// scene.
	/// </summary>
	public void questProgression()
    {
        for (int i = 0; i < animals.Length; i++)
        {
            animals[i].SetActive(false);
            animals[i].gameObject.GetComponentInChildren<Text>().text = string.Empty;
            pivotPoint = 190.13f;
        }
        GetComponent<CLProgress>().updateLevel("Quest", questId);
        questId++;
        PlayerPrefs.SetInt("Quest", questId);
        UpdateScore(500);
        // ScorePoints was just set by UpdateScore, so this stores the total that includes the
        // bonus.
        PlayerPrefs.SetInt("TotalScore",ScorePoints);
        questProgress.goToArea = true;
		Application.LoadLevel ("CrazyLevelScene");
		
	}
	
	// when quest is completed
	IEnumerator QuestSuccessRoutine()
	{
		// Timeline after success with celebration on: wait 2 s, play the sound, hide the HUD and
		// start the celebration animation, wait 3 s, then wait 1 s more before the success box.
		// All waits use scaled time.
		float delay = 0f;
        
		delay = 3f;
		// getQuest and disableEnemies always set this to true, so the celebration part runs for
		// every quest started through them.
		if (celebration)
		{
			yield return new WaitForSeconds ( 2);

             celebrate = true;
            
            if (successSound != null)
				GetComponent<AudioSource>().PlayOneShot (successSound, 1f);
			hideGUI ();
			questProgress.startCelebrateAnim = true;
			
			yield return new WaitForSeconds (delay);
			
             celebrate = false;
		
		}

         // Runs whether or not the celebration ran, so the success box always appears.
         yield return new WaitForSeconds(1);
         showSuccessBox();
		
	}
    /// <summary>
    /// Saves a car unlock flag after levels 3, 5 and 7, resets the skip counter and moves on to the
    /// next quest.
    /// </summary>
    public void startNext()
    {
        if(levelno==3)
            PlayerPrefs.SetInt("car1", 1);
        if (levelno == 5)
            PlayerPrefs.SetInt("car2", 1);
        if (levelno == 7)
            PlayerPrefs.SetInt("car3", 1);

        // Puts the skip counter back, so the next failure shows the game over panel again and not
        // the skip window.
        skipvalue = 0;
        questProgression();
    }

    /// <summary>
    /// Does the same as startNext: the same unlock flags, then it advances to the next quest.
    /// </summary>
    public void SkipLevel()
    {
        if (levelno == 3)
            PlayerPrefs.SetInt("car1", 1);
        if (levelno == 5)
            PlayerPrefs.SetInt("car2", 1);
        if (levelno == 7)
            PlayerPrefs.SetInt("car3", 1);

        skipvalue = 0;
        questProgression();
    }
	
	/// <summary>
	/// Returns a position at the given x and one step below the current pivot, and lowers the
	/// pivot. From 190.13 the first icon lands at y 102.77 and the second at 15.41.
	/// </summary>
	private Vector3 setPivot(float X)
	{
		pivot = new Vector3(X,pivotPoint - 87.36f);
		pivotPoint -= 87.36f;
		return pivot;
	}
	/// <summary>
	/// Shows the icon for each animal whose GameObject name equals a target name and sets its label
	/// to that target's remaining amount. Icons are stacked downward in the order the animals array
	/// lists them.
	/// </summary>
	private void showTargets()
	{
		for (int index1 = 0; index1 < animals.Length; index1++) 
		{
			for (int index2 = 0; index2 < target.Length; index2++)
			{
				if(animals[index1].gameObject.name.Equals(target[index2]))
				{
					animals[index1].SetActive(true);
					animals[index1].gameObject.transform.localPosition = setPivot(animals[index1].gameObject.transform.localPosition.x);
					animals[index1].gameObject.GetComponentInChildren<Text>().text = Amount[index2].ToString ();
				}
			}
		}
		
		// The pivot after all icons have been placed decides whether the backing panel grows.
		setPanel (pivotPoint);
	}

    public void ShowScore()
    {
        ScoreText.text = TotalScore.ToString();
    }
    /// <summary>
    /// Adds to the running total and mirrors it into ScorePoints, which questProgression saves.
    /// </summary>
    public void UpdateScore(int scr)
    {
        TotalScore = TotalScore + scr;
        ScorePoints = TotalScore;
        ScoreText.text = TotalScore.ToString();
    }
    /// <summary>
    /// Guarded by allowGameOver, so repeated calls in one scene have no effect. It marks death,
    /// hides the controls and plays the failure sound.
    /// </summary>
    public void GameOver()
    {
        if (allowGameOver)
        {
            allowGameOver = false;
            death = true;
            ControlsOff();
            Joystick.gameObject.SetActive(false);
            if (failureSound != null)
                GetComponent<AudioSource>().PlayOneShot(failureSound);

            // The first failure since the last reset shows the game over panel 3 s later. Later
            // failures open the skip window at once.
            if (skipvalue == 0)
            {
                Invoke("showGameOver", 3f);
                skipvalue++;
            }
            else
            {
                SkipWindow.gameObject.SetActive(true);
            }
        }

       

    }
    /// <summary>
    /// Declining the skip shows the game over panel straight away, without the 3-second delay.
    /// </summary>
    public void SkipNo()
    {
        SkipWindow.gameObject.SetActive(false);
        gameOver.gameObject.SetActive(true);
    }
	/// <summary>
	/// After 4 s it plays the panel's close animation and 1 s later loads the main scene.
	/// </summary>
	IEnumerator WaitForGameOver()
	{
		yield return new WaitForSeconds (4f);
		gameOverPanel.GetComponent<Animation>().Play ("GameOver_Close");
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("MainScene");

	}

	/// <summary>
	/// Passes straight to getQuest, which does all the setup.
	/// </summary>
	public void setQuestID(int questId)
	{
		getQuest (questId);
		
	}
	public int getQuestID()
	{
		return questId;
	}
	
	/// <summary>
	/// Hides every zone's enemies and the current arrow, and turns celebration back on for the new
	/// quest.
	/// </summary>
	private void disableEnemies()
	{
		for (int i = 0; i < ZoneEnemies.Length; i++) 
		{
			ZoneEnemies[i].gameObject.SetActive(false);
		}
		this.arrow [gameplay.count].gameObject.SetActive (false);
		celebration = true;
	}
	private void activatingEnemies(int quest)
	{
		 ZoneEnemies [quest].SetActive (true);
		
	}
	
	/// <summary>
	/// Moves the current player to the transform of zonePositions[quest], so that array needs an
	/// entry for every quest id used.
	/// </summary>
	private void settingPositions(int quest)
	{
		float playerX = players [gameplay.count].gameObject.transform.eulerAngles.x;
		float playerY = players [gameplay.count].gameObject.transform.eulerAngles.y;
		float playerZ = players [gameplay.count].gameObject.transform.eulerAngles.z;
		
		this.arrow [gameplay.count].gameObject.SetActive (false);
		players [gameplay.count].gameObject.transform.position = zonePositions [quest].transform.position;
		players [gameplay.count].gameObject.transform.rotation = zonePositions [quest].transform.rotation;
       
	}


    public void CutSceneModelsOff()
    {
        for (int i = 0; i < CutsceneModel.Length; i++)
        {
            CutsceneModel[i].gameObject.SetActive(false);
        }
        
    }
	// getting quest 
	public void getQuest(int questId)
	{
		// Stored before the setup below, because getQuestID and the success checks read it.
		this.questId = questId;
		// Returns false when there is no quest for this id; this decides between starting play and
		// the game-complete message below.
		bool  complete = GetComponent<Quests> ().setQuest (questId);
		
		// Runs before the complete check, so ZoneEnemies and zonePositions need an entry at
		// questId even for the call that ends the game.
		disableEnemies ();
		activatingEnemies (questId);
		settingPositions (questId);
		 celebration = true;

        // Each quest sets levelno, the clock length, the target count label and its cutscene
        // model, then lets LevelCutScenes place objects and set up the level. Quests 6 to 9 also
        // switch to night lighting.
        if (questId == 0)
        {
            levelno = 0;
            Timeleft = 120;
            TotalCountObjects.text = "10";
            CutsceneModel[0].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
        if (questId == 1)
        {
            levelno = 1;
            Timeleft = 150;
            TotalCountObjects.text = "10";
            CutsceneModel[1].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
        if (questId == 2)
        {
            levelno = 2;
            Timeleft = 180;
            TotalCountObjects.text = "10";
            CutsceneModel[2].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
        if (questId == 3)
        {
            levelno = 3;
            Timeleft = 180;
            TotalCountObjects.text = "2";
            CutsceneModel[3].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
        if (questId == 4)
        {
            levelno = 4;
            Timeleft = 210;
            TotalCountObjects.text = "10";
            CutsceneModel[4].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
        if (questId == 5)
        {
            levelno = 5;
            Timeleft = 210;
            CutsceneModel[5].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
        if (questId == 6)
        {
            NightMode();
            levelno = 6;
            Timeleft = 210;
            TotalCountObjects.text = "2";
            CutsceneModel[6].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
        if (questId == 7)
        {
            NightMode();
            levelno = 7;
            Timeleft = 210;
            TotalCountObjects.text = "30";
            CutsceneModel[7].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();

        }
        if (questId == 8)
        {
            NightMode();
            levelno = 8;
            Timeleft = 210;
            TotalCountObjects.text = "3";
            CutsceneModel[8].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
        if (questId == 9)
        {
            NightMode();
            levelno = 9;
            Timeleft = 210;
            CutsceneModel[9].gameObject.SetActive(true);
            GetComponent<LevelCutScenes>().SetObjectPositions();
            GetComponent<LevelCutScenes>().Level();
        }
		// Only here do startQuest, target and Amount get set, so Update's completion check starts
		// after this point.
		if (complete)
		{
			startQuest = true;
			target  = GetComponent<Quests> ().getQuestTarget ();
			Amount  = GetComponent<Quests> ().getQuestTargetAmount();
			showTargets ();
		}else
		{

			// The end-of-game message opens on the game over panel, and GameComplete then changes
			// its text and closes it.
			gameOverPanel.GetComponentInChildren<Text>().text = "Game Completed !";
			gameOverPanel.GetComponent<Animation>().Play ("GameOver_Open");
			StartCoroutine (GameComplete ());
			
		}
		
	}
	
	/// <summary>
	/// Hides the HUD and the input components handled by dogsactive; showGUI reverses both.
	/// </summary>
	public void hideGUI()
	{
		ControlsOff();
		GetComponent<dogsactive> ().disableComponents ();

	}
	public void showGUI()
	{
        ControlsOn();
		GetComponent<dogsactive> ().enableComponents ();
	}
	
	/// <summary>
	/// Tags the player "Nothing" during the cutscene; StartOk sets the tag back to "Player". It
	/// swaps the gameplay camera for the cutscene camera for sceneTime seconds, then shows the
	/// quest statement.
	/// </summary>
	IEnumerator waitForCutScene(float sceneTime)
	{
		players[gameplay.count].tag = "Nothing";
        // The Unity object test is false for a missing or destroyed model, so a level without a
        // cutscene model is skipped.
        if (CutsceneModel[levelno])
        {
            CutsceneModel[levelno].gameObject.SetActive(true);
        }
        CutSceneCam.GetComponent<CutsceneManager>().StartCutscene(questId, sceneTime);
		hideGUI ();
		GetComponent<dogsactive> ().getActiveCamera().SetActive(false);
		// Waits in scaled time, so a changed timeScale stretches or shortens the cutscene.
		yield return new WaitForSeconds( sceneTime);
		GetComponent<dogsactive> ().getActiveCamera ().SetActive (true);
		showInfoBox (GetComponent<Quests> ().getStatement (),questId);
        startcutscene = true;
        if(CutsceneModel[levelno])
        {
            CutsceneModel[levelno].gameObject.SetActive(false);
        }
        
	}

	/// <summary>
	/// Waits 3 s, hides the target panel and changes the message, then waits 2 s and closes the
	/// panel.
	/// </summary>
	IEnumerator GameComplete()
	{
		yield return new WaitForSeconds (3f);
		panel.gameObject.SetActive (false);
		gameOverPanel.GetComponentInChildren<Text>().text = "FROM NOW, ROBOT RULES !";
		yield return new WaitForSeconds (2f);
		gameOverPanel.GetComponent<Animation>().Play ("GameOver_Close");
		yield return new WaitForSeconds (2f);
		
	}
	
	
	/// <summary>
	/// Points the current player's arrow at the given transform.
	/// </summary>
	public void setArrowDirection(Transform pos)
	{
		
		 this.arrow [gameplay.count].GetComponent<arrow> ().setTarget (pos);
	}

	//animals count and updates

	public void reached(string targetName)
	{
		
		// Every target slot whose name matches is lowered by one and never goes below zero. The
		// first animal icon with the same name then shows that slot's new count.
		for (int index = 0; index < target.Length; index++) 
		{
			if(targetName.Equals(target[index]))
			{
				// The zero floor means extra reports after a target is done do nothing, and all
				// zeros is the success condition.
				if(Amount[index] > 0)
				{
					Amount[index] --;
					for (int index2 = 0; index2 < animals.Length; index2++) 
					{
						// The break stops at the first icon with a matching name, so a second icon
						// with the same name keeps its old label.
						if (animals[index2].gameObject.name.ToString().Equals(targetName))
						{
							
							animals[index2].gameObject.GetComponentInChildren<Text>().text = Amount[index].ToString();
							break;
						}
						
					}
					
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the same matching and decrement rules as reached, for a target reported as consumed.
	/// </summary>
	public void consumed(string targetName)
	{
		for (int index = 0; index < target.Length; index++) 
		{
			if(targetName.Equals(target[index]))
			{
				if(Amount[index] > 0)
				{
					Amount[index] --;
					for (int index2 = 0; index2 < animals.Length; index2++) 
					{
						if (animals[index2].gameObject.name.ToString().Equals(targetName))
						{
							
							animals[index2].gameObject.GetComponentInChildren<Text>().text = Amount[index].ToString();
							break;
						}
						
					}
					
				}
			}
		}


	}
	/// <summary>
	/// Matches on the GameObject's name, so a killed object must carry exactly the target's name to
	/// count.
	/// </summary>
	public void targetKilled(GameObject deadtarget)
	{
		string targetName = deadtarget.name;
		print(targetName);
		for (int index = 0; index < target.Length; index++) 
		{
			if(targetName.Equals(target[index]))
			{
				if(Amount[index] > 0)
				{
					Amount[index] --;
					for (int index2 = 0; index2 < animals.Length; index2++) 
					{
						if (animals[index2].gameObject.name.ToString().Equals(targetName))
						{
							
							animals[index2].gameObject.GetComponentInChildren<Text>().text = Amount[index].ToString();
							break;
						}
						
					}
					
				}
			}
		}
	}

	/// <summary>
	/// Grows the target panel and moves it down 25 units only when the final pivot equals one of
	/// these two values exactly. With any other value the panel keeps its size.
	/// </summary>
	public void setPanel(float pivot)
	{
		if (pivot == -206.67f)
		{
			panel.rectTransform.sizeDelta = new Vector3(panel.rectTransform.sizeDelta.x,panel.rectTransform.sizeDelta.y +125);
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, panel.transform .localPosition.y - 25);
		}
		if (pivot == -294.03f)
		{
			panel.rectTransform.sizeDelta = new Vector3(panel.rectTransform.sizeDelta.x,panel.rectTransform.sizeDelta.y + 150);
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, panel.transform.localPosition.y - 25);
		}
		
	}

	/// <summary>
	/// Returns the live array and not a copy, so writes by the caller change the quest's targets.
	/// </summary>
	public string[] getTargets()
	{
		return target;
		
	}
	
	/// <summary>
	/// Returns the live counts, so decrements by the caller also count toward completion in Update.
	/// </summary>
	public int[] getTargetsAmount()
	{
		return Amount;
	}
	
	// showing the pause window
	public void PauseMenu()
	{
		
		
		// Opens only when the window is closed and time is running. Otherwise, including when the
		// info panel has already set timeScale to 0, this closes the pause window and restores
		// time and controls.
		if (!showWindow && Time.timeScale != 0f)
		{
            ConsoliAds.Instance.ShowInterstitial(3);
            Time.timeScale = 0f;
			showWindow = true;
			Screen.lockCursor = false;
			pause = true;
			pauseWindow.gameObject.SetActive (true);
            ControlsOff();
		}else
		{
			showWindow = false;
			Time.timeScale = 1f;
			Screen.lockCursor = true;
			pause = false;
			pauseWindow.gameObject.SetActive (false);
            ControlsOn();
		}
	}
	
	/// <summary>
	/// Always closes the pause window, unlike PauseMenu's toggle.
	/// </summary>
	public void Resume()
	{
		showWindow = false;
		Time.timeScale = 1f;
		Screen.lockCursor = true;
		pause = false;
		pauseWindow.gameObject.SetActive (false);
        ControlsOn();
	}
	/// <summary>
	/// Opens the store page for ids.PACKAGE_NAME, closes the rate box and restores normal time.
	/// </summary>
	public void RateUs()
	{
		
		Application.OpenURL("market://details?id="+ids.PACKAGE_NAME);
		rateBox.gameObject.SetActive (false);
		Time.timeScale = 1f;
		
	}
    public void RateUsOnFailed()
    {

        Application.OpenURL("market://details?id=" + ids.PACKAGE_NAME);
        rateBox.gameObject.SetActive(false);
        Time.timeScale = 1f;

    }
    public void ResumeRateus()
	{
        rateBox.gameObject.SetActive(false);
        Time.timeScale = 1f;
	}
	/// <summary>
	/// Records "MainScene" under the Scene key before loading the Loading scene, and destroys the
	/// current player first.
	/// </summary>
	public void Restart()
	{
        ConsoliAds.Instance.ShowInterstitial(4);

        PlayerPrefs.SetString("Scene", "MainScene");
        Destroy(playerList[gameplay.count]);
        Application.LoadLevel("Loading");

    }
    /// <summary>
    /// Asks the current player's StatusC to revive and hides the game over panel.
    /// </summary>
    public void Revive()
    {
        playerList[gameplay.count].GetComponent<StatusC>().Revive();
        gameOver.gameObject.SetActive(false);
    }
    
	/// <summary>
	/// Uses 0.001 instead of 0, so time-based effects keep creeping forward behind the panel.
	/// </summary>
	public void showGameOver()
	{
		Time.timeScale = 0.001f;
		gameOver.gameObject.SetActive (true);
        ControlsOff ();
	}
	
	/// <summary>
	/// Saves the current quest id, not the next one, so the player retries this quest.
	/// </summary>
	public void Home()
	{
        ConsoliAds.Instance.ShowInterstitial(5);
        skipvalue = 0;
        PlayerPrefs.SetInt("Quest", getQuestID());
            Destroy(player);
        Application.LoadLevel ("MainMenu");
        
	}
    /// <summary>
    /// startNext raises questId and saves it again, so the Quest key ends up holding the next quest
    /// and not the value saved just above.
    /// </summary>
    public void HomeSuccess()
    {
        PlayerPrefs.SetInt("Quest", getQuestID());
        Destroy(player);
        startNext();
        Application.LoadLevel("MainMenu");
        ConsoliAds.Instance.ShowInterstitial(5);
    }
	//// info and success box
	public void showInfoBox(string statement,int quest)
	{
		// The quest argument is not used; only the statement is shown.
		infoBox.gameObject.SetActive (true);
		
			infoBox.GetComponentInChildren<Text>().text = statement;
		
		StartCoroutine (showOk ());
	}
	
	/// <summary>
	/// Keeps the OK button hidden for the first 2 s so the statement cannot be dismissed at once.
	/// </summary>
	IEnumerator showOk()
	{
		infoBoxOk.gameObject.SetActive (false);
		yield return new WaitForSeconds (2f);
		infoBoxOk.gameObject.SetActive (true);
	}
	/// <summary>
	/// Dismisses the info box and starts play: controls on, normal time, timer running and the
	/// player tagged "Player" again. After level 2 it also shows the rate box.
	/// </summary>
	public void StartOk()
    {
        ConsoliAds.Instance.ShowInterstitial(12);
        ControlsOn();
        KeepTimming = false;
		Time.timeScale = 1f;
        if (levelno == 2) {
            rateBox.gameObject.SetActive(true);
        }
        KeepTimming = true;
		infoBox.gameObject.SetActive (false);
        // Undoes the "Nothing" tag set by waitForCutScene, so code that looks for "Player" finds
        // the player again.
        playerList[gameplay.count].tag = "Player";
        StartCoroutine ("miancamon");
		
	}

    public void cameraonoff()
    {
        StartCoroutine("miancamon");
    }

    /// <summary>
    /// Turns the VehicleCamera component off for 0.01 s and on again, so it goes through a disable
    /// and enable cycle.
    /// </summary>
    public IEnumerator miancamon()
    {
        MainCam.GetComponent<VehicleCamera>().enabled =false;
        yield return new WaitForSeconds(0.01f);
        MainCam.GetComponent<VehicleCamera>().enabled = true;
    }
    /// <summary>
    /// Nearly freezes play behind the success box; hideSuccessStartNext restores timeScale before
    /// moving on.
    /// </summary>
    public void showSuccessBox()
    {
        ControlsOff();
        int id = GetComponent<QuestManager>().getQuestID();
        successBox.gameObject.SetActive(true);
        Time.timeScale = 0.001f;
    }
    public void hideSuccessStartNext()
    {
        Time.timeScale = 1f;
        successBox.gameObject.SetActive(false);
        rateBox.gameObject.SetActive(false);
        startNext();
    }
	/// <summary>
	/// CloseInfoPanel and OpenInfoPanel form a pair. Opening sets timeScale to 0, which also makes
	/// PauseMenu take its closing branch until the panel is closed.
	/// </summary>
	public void CloseInfoPanel()
	{
		Time.timeScale = 1f;
        ControlsOn();
		questInfoPanel.gameObject.SetActive (false);
	}
	
	public void OpenInfoPanel()
	{
		Time.timeScale = 0f;
        ControlsOff();
		questInfoPanel.gameObject.SetActive (true);
        questInfoPanel.GetComponentInChildren<Text>().text = GetComponent<Quests>().getStatement();
    }

    /// <summary>
    /// Shows the HUD. Levels 5 and 9 hide the object counter, and CFPP stays hidden here just as in
    /// ControlsOff.
    /// </summary>
    public void ControlsOn()
    {
        ObjectScorePanel.gameObject.SetActive(true);
        if (levelno == 5 || levelno==9)
        {
            CountObjectsPanel.gameObject.SetActive(false);
        }
        else
            CountObjectsPanel.gameObject.SetActive(true);

        CFPP.gameObject.SetActive(false);
		Joystick.gameObject.SetActive(true);
        Joystick1.enable = true;
        Joystick.GetComponent<EasyJoystick>().enable = true;
        Healthbar.gameObject.SetActive(true);
        Pause.gameObject.SetActive(true);
        info.gameObject.SetActive(true);
        TimerPanel.gameObject.SetActive(true);
        // Each call restarts the vehicle camera as well.
        StartCoroutine("miancamon");

    }
    /// <summary>
    /// Hides every HUD element and turns off both joystick references, so input stops while panels
    /// or cutscenes are shown.
    /// </summary>
    public void ControlsOff()
    {
        ObjectScorePanel.gameObject.SetActive(false);
        CountObjectsPanel.gameObject.SetActive(false);
        CFPP.gameObject.SetActive(false);
        Joystick.gameObject.SetActive(false);
        Joystick1.enable = false;
        Joystick.GetComponent<EasyJoystick>().enable = false;
        TimerPanel.gameObject.SetActive(false);
        Healthbar.gameObject.SetActive(false);
        Pause.gameObject.SetActive(false);
        info.gameObject.SetActive(false);
    }
    public void NotifyPanelOff()
    {
        StartCoroutine(NotifyOff());
    }
    /// <summary>
    /// Also clears the text, so the next notification does not briefly show the old message.
    /// </summary>
    IEnumerator NotifyOff()
    {
        yield return new WaitForSeconds(0);
        NotifyPanel.gameObject.SetActive(false);
        NotifyText.text = string.Empty;
    }
}
