// One test a job (shared/jobs.md), played through the example's scenes as a player would.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays each job through the example's scenes as a player would, driving time with Host.Run and
/// Host.Frame, input with Host.Press, Host.Hold and Program.Move, and on-screen buttons with
/// Program.Click. Before each test, the inherited Play constructor wipes PlayerPrefs, sets
/// Time.timeScale back to 1 and resets the static flags, the log and the inspector, so every test
/// starts from the same state. Level stores the quest before loading MainScene. Playing also waits
/// out the cutscene and presses StartOk. The checks read only what the game exposes: active objects
/// by name, UI text, component fields, and the Host log of ad and URL calls.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void IntroVideoOnceARun()
    {
        Host.Load("MainMenu");
        // The video is still up at 7.9 seconds and gone at 8.1, so these two runs bracket its end;
        // while it plays, no menu, loading canvas or main camera shows.
        Host.Run(7.9f);
        Assert.True(Shown("Video"));
        Assert.False(Shown("LoadingCanvas") || Shown("MainCanvas") || Shown("MainCamera"));
        Host.Run(0.2f);
        Assert.False(Shown("Video"));
        Assert.True(Shown("LoadingCanvas") && Shown("MainCamera"));
        // A second load of MainMenu in the same run goes straight to MainCanvas with no video and
        // no loading screen; the Play constructor sets PlayVideo.firstLaunch back to true for the
        // next test.
        Host.Load("MainMenu");
        Assert.True(Shown("MainCanvas"));
        Assert.False(Shown("Video") || Shown("LoadingCanvas") || Shown("ExitScreen"));
    }

    [Fact]
    public void LoadingBar()
    {
        Host.Load("MainMenu");
        // At 8.02 seconds the video has just ended, and both ad calls are already in the log:
        // initialize with consent and a banner for placement 0.
        Host.Run(8.02f);
        Assert.True(Logged("Ads: initialize (consent True)") && Logged("Ads: banner for placement 0"));
        Host.Run(1f);
        // One second into loading, the bar is at 0.2 fill, checked to two decimals. That fits a
        // bar of about five seconds, and the menu is up by 13.12 seconds in total (8.02 + 1 +
        // 4.1).
        Assert.Equal(0.2f, Active("LoadingBar").GetComponent<Image>().fillAmount, 2);
        Assert.False(Shown("MainCanvas"));
        Host.Run(4.1f);
        Assert.True(Shown("MainCanvas"));
        Assert.False(Shown("LoadingCanvas"));
    }

    [Fact]
    public void MenuButtons()
    {
        // Clearing firstLaunch skips the intro, and timeScale 0 shows that the buttons still
        // appear after two seconds of run time even with a paused clock.
        PlayVideo.firstLaunch = false;
        Time.timeScale = 0f;
        Host.Load("MainMenu");
        Host.Frame();
        string[] main = { "Playbutton", "Morebutton", "RateUsButton", "ShareButton", "Exitbutton" };
        string[] hidden = { "Resetbutton", "Twitterbutton", "YoutubeButton", "FacebookButton" };
        // Shown is passed as the predicate, so this fails if any listed button is active on the
        // first frame; the social and reset buttons must also stay hidden after the reveal.
        Assert.DoesNotContain(main.Concat(hidden), Shown);
        Host.Run(2f);
        Assert.All(main, b => Assert.True(Shown(b)));
        Assert.DoesNotContain(hidden, Shown);
    }

    [Fact]
    public void QuestLoading()
    {
        // Quest 7 loads with level number 7, 210 seconds on the clock and 30 objects to smash; it
        // also has the night setup, the second skybox and the light at 0 intensity.
        QuestManager qm = Level(7);
        Assert.Equal(7, qm.levelno);
        Assert.Equal(210f, qm.Timeleft, 1);
        Assert.Equal("30", qm.TotalCountObjects.text);
        // The cutscene model starts on its cutscene point, and CutSceneCam stands in for
        // MainCamera. Only the first target line shows, with 1 left.
        Assert.Equal(Active("CutscenePoint7").transform.position, Active("CutsceneModel7").transform.position);
        Assert.Contains("skybox SkyboxSecond", Program.Show());
        Assert.Contains("DirectionalLight intensity 0.00", Program.Show());
        Assert.True(Shown("Success"));
        Assert.False(Shown("Target2") || Shown("Target3"));
        Assert.Equal("1", TextOf("Success"));
        Assert.True(Shown("CutSceneCam"));
        Assert.False(Shown("infoBox") || Shown("MainCamera"));
        // After five seconds the cutscene and its model are gone and the info box holds the quest
        // text. The OK button and MainCamera come only two seconds later, which is why Playing
        // waits 7.1 seconds before StartOk.
        Host.Run(5f);
        Assert.Equal("Smash 30 fences with your hammer.", TextOf("infoBox"));
        Assert.False(Shown("CutSceneCam") || Shown("infoBoxOk") || Shown("CutsceneModel7"));
        Host.Run(2f);
        Assert.True(Shown("infoBoxOk") && Shown("MainCamera"));
    }

    [Fact]
    public void StartPlay()
    {
        // Starting quest 2 logs interstitial placement 12, brings up the whole play HUD together
        // with rateBox, and closes the info box.
        QuestManager qm = Playing(2);
        Assert.True(Logged("Ads: interstitial for placement 12"));
        Assert.All(new[] { "TimerPanel", "ObjectScorePanel", "CountObjectsPanel", "Joystick", "Pause", "info" }, p => Assert.True(Shown(p)));
        Assert.True(Shown("rateBox"));
        Assert.False(Shown("infoBox"));
        Assert.Equal("Player", Active("Hero").tag);
        // A daytime quest keeps the directional light at full intensity, unlike quest 7's 0.
        Assert.Equal(1f, qm.DirectionLight.GetComponent<Light>().intensity);
        Host.Run(1.2f);
        // The display rounds to whole seconds (see RuleTests), so 02:59 stands for roughly 178.5
        // to 179.5 seconds left, 1.2 seconds after StartOk.
        Assert.Equal("02:59", qm.TimerText.text);
    }

    [Fact]
    public void TimeOut()
    {
        QuestManager qm = Playing(0);
        // With half a second left, the clock runs out within the 0.6 second run. The display stops
        // at 00:00, and the joystick and timer panel hide at once.
        qm.Timeleft = 0.5f;
        Host.Run(0.6f);
        Assert.Equal("00:00", qm.TimerText.text);
        Assert.False(Shown("Joystick") || Shown("TimerPanel"));
        // gameOver is still hidden 3.4 seconds after Timeleft was set and shown at 3.6. The
        // timeout came at 0.5, so the panel's delay lies between 2.9 and 3.1 seconds.
        Host.Run(2.8f);
        Assert.False(Shown("gameOver"));
        Host.Run(0.2f);
        Assert.True(Shown("gameOver"));
        // Game over leaves timeScale at 0.001, not 0. Tests that play again afterwards must reset
        // it by hand.
        Assert.Equal(0.001f, Time.timeScale);
    }

    [Fact]
    public void Smashing()
    {
        QuestManager qm = Playing(1);
        HammerTrigger hammer = Find<HammerTrigger>();
        // One Lamppost on quest 1 scores 10 and plays the hammer's DestroySound. It also leaves
        // Triangle fragments, which are active objects with their own mesh.
        Smash("Lamppost");
        Assert.Equal("10", qm.ObjectScore.text);
        Assert.Contains(hammer.DestroySound, hammer.GetComponent<AudioSource>().played);
        Assert.True(Shown("Triangle 0") && Shown("Triangle 1"));
        Mesh fragment = Active("Triangle 0").GetComponent<MeshFilter>().mesh;
        // Host.Objects includes inactive objects, so this counts the 19 Lampposts still in the
        // scene after the first was removed.
        Assert.Equal(19, Host.Objects.Count(o => o.name == "Lamppost" && o.CompareTag("DesObjLevel1")));
        // Thirty smashes in total raise the hammer to level 2. That grows the hammer's scale,
        // moves the camera back to distance 6, sets the particle start size to 5 and puts a
        // level-up image under the hammer's canvas.
        Smash("Lamppost", 19);
        Smash("Mailbox", 10);
        Assert.Equal(2, hammer.HammerLevel);
        Assert.Equal(new Vector3(0.1809827f, 0.1809827f, 0.1809827f), hammer.hammer.transform.localScale);
        Assert.Equal(6f, qm.MainCam.GetComponent<VehicleCamera>().distance);
        Assert.Equal(5f, hammer.Ps.GetComponent<ParticleSystem>().startSize);
        Assert.Equal(hammer.Canvas.transform, Active("LevelUpImage(Clone)").transform.parent);
        Smash("Fence1");
        // The score stands at 320 once the fence is smashed, and the fence is the first object
        // counted toward the quest counter.
        Assert.Equal("320", qm.ObjectScore.text);
        Assert.Equal("1", qm.CountObjects.text);
        Host.Run(3f);
        // Three seconds on, the level-up image, the fragments and every Lamppost are gone. The
        // destroyed fragment mesh converts to false through Unity's object bool operator.
        Assert.False(Shown("LevelUpImage(Clone)") || Shown("Triangle 0") || Shown("Lamppost") || fragment);
    }

    [Fact]
    public void QuestSuccess()
    {
        QuestManager qm = Playing(0);
        // Ten Lampposts bring quest 0's Success count to 0, but the celebration begins only within
        // the next two seconds: the flag, the success sound, the celebrate animation and
        // interstitial placement 6.
        Smash("Lamppost", 10);
        Assert.Equal("0", TextOf("Success"));
        Host.Run(2f);
        Assert.True(qm.celebrate);
        Assert.Contains(qm.successSound, qm.GetComponent<AudioSource>().played);
        Assert.True(Find<QuestProgress>().startCelebrateAnim);
        Assert.True(Logged("Ads: interstitial for placement 6"));
        Assert.False(Shown("successBox"));
        // successBox comes a further four seconds later and freezes play at timeScale 0.001.
        Host.Run(4f);
        Assert.True(Shown("successBox"));
        Assert.Equal(0.001f, Time.timeScale);
        // hideSuccessStartNext saves quest 1 and a TotalScore of 500. The scene reloads, so
        // QuestManager is found again after two frames; the new one is on level 1 and shows the
        // saved 500.
        Program.Click("QuestManager", "hideSuccessStartNext");
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
        Host.Frame();
        Host.Frame();
        Assert.Equal(1, Find<QuestManager>().levelno);
        Assert.Equal("500", Find<QuestManager>().ScoreText.text);
    }

    [Fact]
    public void PauseInfoRate()
    {
        QuestManager qm = Playing(0);
        // PauseMenu stops time at exactly 0, not game over's 0.001, and logs interstitial
        // placement 3. Resume undoes both the window and the flag.
        Program.Click("QuestManager", "PauseMenu");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("pauseWindow") && qm.pause);
        Assert.True(Logged("Ads: interstitial for placement 3"));
        Program.Click("QuestManager", "Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("pauseWindow") || qm.pause);
        // Escape toggles the same pause flag on and then off.
        Host.Press(KeyCode.Escape);
        Assert.True(qm.pause);
        Host.Press(KeyCode.Escape);
        Assert.False(qm.pause);
        // The info panel also stops time and shows quest 0's text; CloseInfoPanel hides it again.
        Program.Click("QuestManager", "OpenInfoPanel");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Smash 10 lampposts with your hammer.", TextOf("questInfoPanel"));
        Program.Click("QuestManager", "CloseInfoPanel");
        Assert.False(Shown("questInfoPanel"));
        // rateBox is switched on first so RateUs has a box to close. RateUs opens the market URL
        // built from ids.PACKAGE_NAME and sets timeScale back to 1.
        qm.rateBox.gameObject.SetActive(true);
        Program.Click("QuestManager", "RateUs");
        Assert.True(Logged("OpenURL market://details?id=" + ids.PACKAGE_NAME));
        Assert.False(Shown("rateBox"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartReviveHome()
    {
        QuestManager qm = Playing(1);
        GameObject hero = Active("Hero");
        // The hero takes 40 damage and the clock is zeroed, so gameOver is up after 3.1 seconds.
        // Revive hides it and brings health to 100.
        hero.GetComponent<StatusC>().OnDamage(40, 0);
        qm.Timeleft = 0;
        Host.Run(3.1f);
        Program.Click("QuestManager", "Revive");
        Assert.Equal(100, hero.GetComponent<StatusC>().health);
        Assert.False(Shown("gameOver"));
        // Restart logs interstitial placement 4 and shows Loading on the next frame. Two frames
        // later, the reloaded QuestManager still reports quest 1 and replays its intro text.
        Program.Click("QuestManager", "Restart");
        Assert.True(Logged("Ads: interstitial for placement 4"));
        Host.Frame();
        Assert.True(Shown("Loading"));
        Host.Frame();
        Host.Frame();
        Assert.Equal(1, Find<QuestManager>().getQuestID());
        Host.Run(5f);
        Assert.Equal("Smash 10 fences with your hammer.", TextOf("infoBox"));
        // The stored 5 is overwritten by Home with 1, matching the level being played. One frame
        // later the menu scene is loaded, as PlayVideo shows.
        PlayerPrefs.SetInt("Quest", 5);
        Program.Click("QuestManager", "Home");
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        Host.Frame();
        Assert.NotNull(Find<PlayVideo>());
    }

    [Fact]
    public void TargetCalls()
    {
        QuestManager qm = Playing(0);
        // Quest 0 has one target line, Success, and a 100 second limit.
        Assert.True(qm.questStarted());
        Assert.Equal(new[] { "Success" }, qm.getTargets());
        Assert.Equal(100, qm.getTime());
        qm.arrow[0].SetActive(true);
        // The arrow aims at the Helicopter, and its yaw reads 45 degrees one frame after the call.
        qm.setArrowDirection(Active("Helicopter").transform);
        Host.Frame();
        Assert.Equal(45f, qm.arrow[0].transform.eulerAngles.y, 1);
        // A single reached call takes Success to 0 and updates its label.
        qm.reached("Success");
        Assert.Equal(new[] { 0 }, qm.getTargetsAmount());
        Assert.Equal("0", TextOf("Success"));
        qm.disableArrow();
        Assert.False(Shown("Arrow"));
        // NotifyPanelOff leaves the panel showing in the current frame and hides it on the next.
        qm.NotifyPanelOff();
        Assert.True(Shown("NotifyPanel"));
        Host.Frame();
        Assert.False(Shown("NotifyPanel"));
        // cameraonoff switches VehicleCamera off for one frame, and it is enabled again after
        // Host.Frame.
        qm.cameraonoff();
        Assert.False(qm.MainCam.GetComponent<VehicleCamera>().enabled);
        Host.Frame();
        Assert.True(qm.MainCam.GetComponent<VehicleCamera>().enabled);
        // hideGUI and showGUI switch the joystick together with the hero's
        // PlayerMecanimAnimationC.
        qm.hideGUI();
        Assert.False(Shown("Joystick") || Active("Hero").GetComponent<PlayerMecanimAnimationC>().enabled);
        qm.showGUI();
        Assert.True(Shown("Joystick") && Active("Hero").GetComponent<PlayerMecanimAnimationC>().enabled);
        qm.NightMode();
        Assert.Equal(qm.SkyboxSecond, RenderSettings.skybox);
    }

    [Fact]
    public void HeroInteractions()
    {
        QuestManager qm = Level(0);
        // Use walks the hero into the item and checks that its button appears. It then presses the
        // action on OnTriggerWithOtherObjects, checks that the button hides, and lets 0.1 seconds
        // pass for the effect.
        void Use(string item, string button, string action)
        {
            Program.Move("Hero", item);
            Assert.True(Shown(button));
            Program.Click("OnTriggerWithOtherObjects", action);
            Assert.False(Shown(button));
            Host.Run(0.1f);
        }
        Assert.False(Shown("Door"));
        // Picking the key reveals the door. Opening the door removes both the key and the door and
        // enables the door frame's Animator.
        Use("Key", "PickButton", "Pick");
        Assert.True(Shown("Door"));
        Use("Door", "Doorbutton", "DoorOpen");
        Assert.False(Shown("Key") || Shown("Door"));
        Assert.True(Active("HouseDoorFrame").GetComponent<Animator>().enabled);
        // Opening the chest retags it Nothing and hides its shine effect.
        Use("Chest", "Treasurebutton", "TreasureOpen");
        Assert.Equal("Nothing", Active("Chest").tag);
        Assert.False(Shown("CFX2_ShinyItem"));
        // CagesOpened shows only after both cages; in the same way, House appears only after the
        // second food pickup.
        Use("Cage 1", "CageButton", "CageOpen");
        Assert.False(Shown("CagesOpened"));
        Use("Cage 2", "CageButton", "CageOpen");
        Assert.True(Shown("CagesOpened"));
        Use("Food", "FoodPickButton", "FoodPick");
        Assert.False(Shown("House"));
        Use("Food", "FoodPickButton", "FoodPick");
        Assert.True(Shown("House") && Shown("House2"));
        Use("DropFood", "FoodDropButton", "DropFood");
        // Dropping food leaves two FoodPack clones; picking up the gold then clears the gold, food
        // and drop point.
        Assert.Equal(2, Host.Objects.Count(o => o.name == "FoodPack(Clone)"));
        Use("Gold", "GoldItemPickButton", "GoldItemPick");
        Assert.False(Shown("Gold") || Shown("Food") || Shown("DropFood"));
        // RemoveRock is clicked without walking to a button; one frame later the big rock is gone
        // and a dust clone shows.
        Program.Click("OnTriggerWithOtherObjects", "RemoveRock");
        Host.Frame();
        Assert.False(Shown("BigRock"));
        Assert.True(Shown("RockDust(Clone)"));
        Use("RockModel", "PickRockModelButton", "PickRockModels");
        // Carrying a rock shows it in the mermaid's hand with IK on. Dropping it at DropRock (5)
        // turns both off and shows the Rock child there.
        Assert.True(Shown("RockInHand0") && Active("Mermaid").GetComponent<Ikscript>().ikActive);
        Use("DropRock (5)", "DropRockModelButton", "DropRockModels");
        Assert.False(Shown("RockInHand0") || Active("Mermaid").GetComponent<Ikscript>().ikActive);
        Assert.True(Active("DropRock (5)").transform.Find("Rock").gameObject.activeInHierarchy);
        // Walking into the ally makes it follow; walking into the house hides it and logs House.
        Program.Move("Hero", "Ally");
        Assert.True(Active("Ally").GetComponent<AIfriendC>().allowFollowing);
        Program.Move("Hero", "House");
        Assert.False(Shown("House"));
        Assert.True(Logged("House"));
    }

    [Fact]
    public void PlayerBodyContacts()
    {
        Level(0);
        VehicleCamera cam = Find<QuestManager>().MainCam.GetComponent<VehicleCamera>();
        // These contacts go through PlayerBody rather than Hero: the ally follows and logs, as
        // with Hero.
        Program.Move("PlayerBody", "Ally");
        Assert.True(Active("Ally").GetComponent<AIfriendC>().allowFollowing);
        Assert.True(Logged("Ally"));
        // Hitting the civilian shows the death model and sets the camera Switch to 1. After 4.1
        // seconds Switch is 0, both models are gone and three blood particle clones exist.
        Program.Move("PlayerBody", "Civilian_Male04(Clone)");
        Assert.True(Shown("SwimmerDeathModel"));
        Assert.Equal(1, cam.Switch);
        Host.Run(4.1f);
        Assert.Equal(0, cam.Switch);
        Assert.False(Shown("SwimmerDeathModel") || Shown("Civilian_Male04(Clone)"));
        Assert.Equal(3, Host.Objects.Count(o => o.name == "BloodParticles(Clone)"));
        Program.Move("PlayerBody", "Cage 1");
        // A struck cage is handed to physics, with gravity on, not kinematic and already moving,
        // and it is gone within 2.1 seconds.
        Rigidbody cage = Active("Cage 1").GetComponent<Rigidbody>();
        Assert.True(cage.useGravity && !cage.isKinematic && cage.velocity.magnitude > 0);
        Host.Run(2.1f);
        Assert.False(Shown("Cage 1"));
        // The jet ski logs, is replaced by a wreck and an explosion clone, and hides.
        Program.Move("PlayerBody", "JetSki");
        Assert.True(Logged("JetSki"));
        Assert.True(Shown("JetskiWreck(Clone)") && Shown("JetskiExplosion(Clone)"));
        Assert.False(Shown("JetSki"));
    }

    [Fact]
    public void HelicopterAttack()
    {
        Level(0);
        // An ally near the helicopter makes it fire a bullet with atk 30, matk 10 and the Enemy
        // tag. The second bullet comes between 9.9 and 10.1 seconds later.
        Program.Move("Ally", "Helicopter");
        BulletStatusC bullet = Active("Bullet(Clone)").GetComponent<BulletStatusC>();
        Assert.Equal((30, 10, "Enemy", Active("Helicopter")), (bullet.atk, bullet.matk, bullet.shooterTag, bullet.shooter));
        Host.Run(9.9f);
        Assert.Single(Host.Objects, o => o.name == "Bullet(Clone)");
        Host.Run(0.2f);
        Assert.Equal(2, Host.Objects.Count(o => o.name == "Bullet(Clone)"));
    }

    [Fact]
    public void Fireball()
    {
        Level(0);
        GameObject hero = Active("Hero");
        Animator anim = Active("Mermaid").GetComponent<Animator>();
        // Holding Fire2 sets Attack and full Arm layer weight, and the Fireball flag stays false
        // while the attack runs.
        Host.Hold("Fire2");
        Assert.True(anim.GetBool("Attack"));
        Assert.Equal(1f, anim.GetLayerWeight(anim.GetLayerIndex("Arm")));
        Assert.False(hero.GetComponent<AttackTriggerC>().Fireball);
        // The fireball spawns between 0.58 and 0.6 seconds into the attack, owned by the hero with
        // atk 25, matk 10 and the Player tag.
        Host.Run(0.58f);
        Assert.False(Shown("Fireball(Clone)"));
        Host.Run(0.02f);
        BulletStatusC shot = Active("Fireball(Clone)").GetComponent<BulletStatusC>();
        Assert.Equal((25, 10, "Player", hero), (shot.atk, shot.matk, shot.shooterTag, shot.shooter));
        // J adds nothing while the flag is false. After 0.6 seconds the flag is true and Attack is
        // cleared, and only then does J fire a second fireball.
        Host.Press(KeyCode.J);
        Assert.Single(Host.Objects, o => o.name == "Fireball(Clone)");
        Host.Run(0.6f);
        Assert.True(hero.GetComponent<AttackTriggerC>().Fireball);
        Assert.False(anim.GetBool("Attack"));
        Host.Press(KeyCode.J);
        Host.Run(0.6f);
        Assert.Equal(2, Host.Objects.Count(o => o.name == "Fireball(Clone)"));
    }

    [Fact]
    public void CharacterSetup()
    {
        // By default Mermaid is the active model, and every hero component points at it or its
        // assets; touch zone 0 is on and zone 1 is off.
        Level(0);
        GameObject hero = Active("Hero");
        Assert.True(Shown("Mermaid"));
        Assert.False(Shown("AquaMan"));
        Animator anim = Active("Mermaid").GetComponent<Animator>();
        Assert.Equal(Active("Mermaid"), hero.GetComponent<AttackTriggerC>().mainModel);
        Assert.Equal(anim, hero.GetComponent<PlayerMecanimAnimationC>().animator);
        Assert.Equal(anim, hero.GetComponent<RemoveRock>().anim);
        Assert.Equal("MermaidDeadBody", hero.GetComponent<StatusC>().deathBody.name);
        Assert.Equal(Active("Mermaid"), hero.GetComponent<OnTriggerWithOtherObjects>().Player);
        Assert.Equal("MermaidAttack", hero.GetComponent<AttackTriggerC>().attackCombo[0].name);
        Assert.Equal("FemaleHurtSound", hero.GetComponent<AttackTriggerC>().sound.hurtVoice.name);
        TouchZone[] zones = Find<TouchController>().touchZones;
        Assert.True(zones[0].shown && !zones[1].shown);
        // After a reload, PlayerOn Count 1 swaps in AquaMan with its own combo and touch zone 1.
        // The zones are fetched again because the scene was replaced.
        Host.Load("MainScene");
        Program.Set("PlayerOn", "Count", "1");
        Host.Run(0.1f);
        zones = Find<TouchController>().touchZones;
        Assert.False(Shown("Mermaid"));
        Assert.Equal("AquaManAttack", Active("Hero").GetComponent<AttackTriggerC>().attackCombo[0].name);
        Assert.True(Shown("AquaMan") && zones[1].shown && !zones[0].shown);
    }

    [Fact]
    public void ViewSelect()
    {
        Level(0);
        Assert.False(Shown("FirstPersonView") || Shown("SecondPersonView") || Shown("ThirdPersonView"));
        // count 1 gives the second-person view with a Weapon and touch zone 9 only; count 2 gives
        // the third-person view with zone 8 and no Weapon.
        Program.Set("playerSelect", "count", "1");
        Program.Click("playerSelect", "playerselecton");
        Assert.True(Shown("SecondPersonView") && Shown("Weapon"));
        Assert.False(Shown("FirstPersonView") || Shown("ThirdPersonView"));
        TouchZone[] zones = Find<TouchController>().touchZones;
        Assert.True(zones[9].shown && !zones[1].shown && !zones[8].shown);
        Program.Set("playerSelect", "count", "2");
        Program.Click("playerSelect", "playerselecton");
        Assert.True(Shown("ThirdPersonView") && zones[8].shown && !zones[9].shown);
        Assert.False(Shown("Weapon"));
    }

    [Fact]
    public void MinimapMark()
    {
        Level(0);
        // The mark is lifted to height 50. After the hero moves to Gold and a frame passes, the
        // mark takes the hero's x and z (40, 200) but keeps its own height.
        Active("MinimapMark").transform.position = new Vector3(0, 50, 0);
        Program.Move("Hero", "Gold");
        Host.Frame();
        Assert.Equal(new[] { "Hero at (40, 0, 200)" }, Program.Show("Hero"));
        Assert.Equal(new[] { "MinimapMark at (40, 50, 200)" }, Program.Show("MinimapMark"));
    }
}
