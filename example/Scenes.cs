// The engine's part for each scene: builds in code the objects that the scene files would hold, and joins
// the scripts the way the scenes do. What has no art is a blank placeholder.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // Fields the scripts fill themselves, left empty by Fill.
    static readonly string[] SetByScripts = { "FollowTarget", "Key", "Door", "Treasure", "Cage", "Food", "Food1", "GoldItem", "PickRockModel", "DropRockModel", "Anim", "Player" };

    public static void Register()
    {
        Register("MainMenu", MainMenu);
        Register("Loading", () => Make("Loading").AddComponent<Loading>());
        Register("MainScene", Level);
        Register("CrazyLevelScene", Level);
    }

    // A scene as its file holds it: its objects, with the Inspector values that the start's set command gives.
    static void Register(string name, Action build) { Host.Register(name, () => { build(); Program.Inspect(); }); }

    static void MainMenu()
    {
        GameObject mainCanvas = Make("MainCanvas"), loadingCanvas = Make("LoadingCanvas"), cam = Make("MainCamera");
        PlayVideo video = Make("IntroVideoPlayer").AddComponent<PlayVideo>();
        video.mainCanvas = mainCanvas;
        video.LoadingCanvas = loadingCanvas;
        video.MainCam = cam;
        video.Video = Make("Video");
        // The exit screen, which the scene keeps hidden.
        video.Exitscreen = Make("ExitScreen");
        video.Exitscreen.SetActive(false);
        LoadingOnMainMenu loading = loadingCanvas.AddComponent<LoadingOnMainMenu>();
        loading.loadobj = loadingCanvas;
        loading.MainCanvas = mainCanvas;
        loading.MainCam = cam;
        loading.loadingBarFiller = Make("LoadingBar", loadingCanvas);
        loading.loadingBarFiller.AddComponent<Image>();
        mainCanvas.AddComponent<AudioSource>();
        ButtonAnimationMainMenu buttons = mainCanvas.AddComponent<ButtonAnimationMainMenu>();
        buttons.exitscreen = video.Exitscreen.AddComponent<Canvas>();
        buttons.ExitCanvas = video.Exitscreen;
        Fill(mainCanvas);
    }

    static void Level()
    {
        GameObject manager = Make("QuestManager");
        QuestManager qm = manager.AddComponent<QuestManager>();
        manager.AddComponent<Quests>();
        LevelCutScenes cutScenes = manager.AddComponent<LevelCutScenes>();
        dogsactive dogs = manager.AddComponent<dogsactive>();
        manager.AddComponent<Tutorials>();
        manager.AddComponent<CLProgress>();
        manager.AddComponent<AudioSource>();
        Make("QuestProgress").AddComponent<QuestProgress>();
        Make("Manager").AddComponent<Manager>().gameManager = manager;

        GameObject cam = Make("MainCamera"), touch = Make("TouchController"), canvas = Make("Canvas");
        cam.AddComponent<VehicleCamera>();
        touch.AddComponent<TouchController>().touchZones = Enumerable.Range(0, 10).Select(i => new TouchZone()).ToArray();
        qm.canvas = canvas.AddComponent<Canvas>();
        qm.MainCam = cam;
        qm.Joystick = Make("Joystick");
        qm.Joystick1 = qm.Joystick.AddComponent<EasyJoystick>();
        qm.CutSceneCam = Make("CutSceneCam");
        qm.CutSceneCam.AddComponent<CutsceneManager>();
        qm.DirectionLight = Make("DirectionalLight");
        qm.DirectionLight.AddComponent<Light>();
        qm.infoBox = Panel("infoBox", null);
        qm.infoBoxOk = Make("infoBoxOk", qm.infoBox.gameObject).AddComponent<Button>();
        qm.gameOverPanel = Panel("GameOverPanel", null);
        qm.gameOverPanel.gameObject.AddComponent<Animation>();
        qm.animals = new[] { Panel("Success", null).gameObject, Panel("Target2", null).gameObject, Panel("Target3", null).gameObject };
        qm.arrow = new[] { Make("Arrow") };
        qm.arrow[0].AddComponent<arrow>();
        // One zone and start position for each quest and for the id after the last; cutscenes for the ten quests.
        qm.ZoneEnemies = Row("ZoneEnemies", 11, -50);
        qm.zonePositions = Row("ZonePosition", 11, -100);
        qm.CutsceneModel = Row("CutsceneModel", 10, -200);
        cutScenes.CutscenePoints = Row("CutscenePoint", 10, -300);

        GameObject hero = Make("Hero", null, "Player");
        hero.AddComponent<BoxCollider>();
        hero.AddComponent<AudioSource>();
        StatusC status = hero.AddComponent<StatusC>();
        status.addAtk = 25;
        status.addMatk = 10;
        hero.AddComponent<AttackTriggerC>();
        dogs.components = new Behaviour[] { hero.AddComponent<PlayerMecanimAnimationC>() };
        dogs.cameras = new[] { cam };
        OnTriggerWithOtherObjects contacts = hero.AddComponent<OnTriggerWithOtherObjects>();
        hero.AddComponent<RemoveRock>();
        playerattackIK attack = hero.AddComponent<playerattackIK>();
        PlayerOn playerOn = hero.AddComponent<PlayerOn>();
        playerSelect select = hero.AddComponent<playerSelect>();
        qm.players = qm.playerList = new[] { hero };
        Make("MinimapMark").AddComponent<MinimapMark>().target = hero;

        GameObject[] models = { Make("Mermaid", hero), Make("AquaMan", hero) };
        Animator[] animators = models.Select(m => m.AddComponent<Animator>()).ToArray();
        foreach (Animator a in animators) { a.layers = new[] { "Base", "Arm", "Body" }; a.gameObject.AddComponent<Ikscript>(); }
        playerOn.QuestM = manager;
        playerOn.Hero = hero;
        playerOn.Cfpp = touch;
        playerOn.Players = models;
        playerOn.MermaidChild = select.MermaidChild = models[0];
        playerOn.AquaMan = select.AquaMan = models[1];
        playerOn.Anim = animators;
        playerOn.PlayersDeadBody = new[] { Prefab("MermaidDeadBody").transform, Prefab("AquaManDeadBody").transform };
        playerOn.MermaidAttack = new[] { new AnimationClip("MermaidAttack") };
        playerOn.AquaManAttack = new[] { new AnimationClip("AquaManAttack") };
        select.Hero = hero;
        select.CFPP = touch;
        select.Weapon = Make("Weapon", hero);
        select.Firstperson = Make("FirstPersonView", hero);
        select.SecondPerson = Make("SecondPersonView", hero);
        select.ThirdPerson = Make("ThirdPersonView", hero);
        attack.Hero = hero;
        attack.Player = models[0];
        attack.anim = animators[0];
        attack.attackPoint = Make("AttackPoint", hero);
        attack.SkillPrefab = Prefab("Fireball", "Untagged", typeof(BulletStatusC)).transform;

        GameObject hammer = Make("Hammer", hero);
        hammer.AddComponent<BoxCollider>();
        hammer.AddComponent<AudioSource>();
        HammerTrigger hammerTrigger = hammer.AddComponent<HammerTrigger>();
        hammerTrigger.hammer = hammer;
        hammerTrigger.MainCamera = cam;
        hammerTrigger.Canvas = canvas;
        hammerTrigger.Ps = Make("HammerParticles", hammer);
        hammerTrigger.Ps.AddComponent<ParticleSystem>();
        hammerTrigger.LevelupImagePrefab = Prefab("LevelUpImage", "Untagged", typeof(ImageUpffect));
        hammerTrigger.LevelMaxImagePrefab = Prefab("LevelMaxImage", "Untagged", typeof(ImageUpffect));
        hammerTrigger.Explosion = Prefab("Explosion").transform;

        GameObject body = Make("PlayerBody", null, "Untagged", 0, -150);
        body.AddComponent<BoxCollider>();
        body.AddComponent<AudioSource>();
        PlayeraddForce bodyContacts = body.AddComponent<PlayeraddForce>();
        bodyContacts.MainCam = cam;
        bodyContacts.player = hero;
        bodyContacts.Anim = animators[0];
        bodyContacts.DestroyJetskiEffect = Prefab("JetskiExplosion");
        bodyContacts.BloodParticles = Prefab("BloodParticles");
        bodyContacts.JetskiModel = Prefab("JetskiWreck");

        // The items the hero and the player body handle, in a row away from the props.
        contacts.QuestM = manager;
        contacts.Hero = hero;
        contacts.MainCam = cam;
        contacts.RockModelinHand = new[] { Make("RockInHand0", hero), Make("RockInHand1", hero) };
        contacts.FoodPrefab = Prefab("FoodPack");
        contacts.RockDestroyEffect = Prefab("RockDust").transform;
        contacts.DoorObject = Make("HouseDoorFrame");
        contacts.DoorObject.AddComponent<Animator>().enabled = false;
        // Picking up the key brings out the door.
        GameObject door = Item("Door", "HouseDoor", 1);
        door.SetActive(false);
        Item("Key", "Key", 0).GetComponent<EnableDisableObjects>().enableObjects = new[] { door };
        Item("Chest", "MyChest", 2, "CFX2_ShinyItem", "Position");
        // Opening the second cage brings out what the cages held.
        GameObject freed = Make("CagesOpened");
        freed.SetActive(false);
        for (int i = 1; i <= 2; i++)
        {
            GameObject cage = Item("Cage " + i, "Cage", 2 + i, "Position", "Capsule (1)", "CFX2_PickupDiamond2");
            cage.GetComponent<EnableDisableObjects>().enableObjects = new[] { freed };
            cage.transform.Find("Capsule (1)").gameObject.AddComponent<Animator>().enabled = false;
            Rigidbody rb = cage.AddComponent<Rigidbody>();
            rb.useGravity = false;
            rb.isKinematic = true;
        }
        Item("Food", "mouth_food", 5);
        Item("Food", "mouth_food", 6);
        Item("DropFood", "DropFood", 7);
        Item("Gold", "GoldItem", 8);
        Item("RockModel", "RockModel", 9);
        Item("DropRock (5)", "DropRockModel", 10, "Position", "Rock", "Particle").transform.Find("Rock").gameObject.SetActive(false);
        Item("Ally", "Ally", 11).AddComponent<AIfriendC>();
        Item("JetSki", "JetSki", 12);
        contacts.House = Item("House", "Object", 13);
        contacts.House2 = Item("House2", "Object", 14);
        contacts.House.SetActive(false);
        contacts.House2.SetActive(false);
        contacts.Rock = Item("BigRock", "Untagged", 15);
        UnityEngine.Object.Instantiate(Prefab("Civilian_Male04", "DeadBody", typeof(BoxCollider)), new Vector3(80, 0, 200), Quaternion.identity);
        UnityEngine.Object.Instantiate(Prefab("Hunter", "DeadBody", typeof(BoxCollider)), new Vector3(85, 0, 200), Quaternion.identity);

        // Props for every tag and name HammerTrigger counts: together exactly the 3000 points of the last quest.
        Mesh mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) };
        mesh.normals = Enumerable.Repeat(new Vector3(0, 0, -1), 4).ToArray();
        mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
        mesh.triangles = new[] { 0, 1, 2, 2, 1, 3 };
        Material material = new Material("Blank");
        string[] names = { "Lamppost", "Mailbox", "Fence1", "Pipe1A", "Pipe1B", "Pipe1C", "Pipe1D", "Pipe1E", "Wall" };
        int[] counts = { 20, 10, 30, 2, 2, 2, 2, 2, 30 };
        int slot = 0;
        for (int kind = 0; kind < names.Length; kind++)
            for (int i = 0; i < counts[kind]; i++)
            {
                GameObject prop = Make(names[kind], null, "DesObjLevel" + (kind < 2 ? 1 : kind < 3 ? 2 : kind < 8 ? 3 : 4), 3 * slot++, 100);
                prop.AddComponent<MeshFilter>().mesh = mesh;
                prop.AddComponent<MeshRenderer>().material = material;
                prop.AddComponent<BoxCollider>();
            }
        for (int i = 0; i < 6; i++)
        {
            GameObject enemy = Make(i == 0 ? "MachinegunTurret" : "Enemy", null, "Enemy", 3 * i, 150);
            enemy.AddComponent<StatusC>();
            enemy.AddComponent<BoxCollider>();
        }

        GameObject helicopter = Make("Helicopter", null, "Untagged", 1000, 1000);
        helicopter.AddComponent<BoxCollider>();
        HelicopterAttack helicopterAttack = helicopter.AddComponent<HelicopterAttack>();
        helicopterAttack.atk = 30;
        helicopterAttack.matk = 10;
        helicopterAttack.attackPoint = Make("GunPoint", helicopter).transform;
        helicopterAttack.bulletPrefab = Prefab("Bullet", "Untagged", typeof(BulletStatusC)).transform;
        Fill(null);
        // The windows that the scene keeps hidden until the scripts show them.
        foreach (Image window in new[] { qm.pauseWindow, qm.infoBox, qm.successBox, qm.rateBox, qm.questInfoPanel, qm.SkipWindow })
            window.gameObject.SetActive(false);
        // The target labels too: showTargets brings out the one that matches the quest's target.
        foreach (GameObject label in qm.animals) label.SetActive(false);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        if (parent) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    static GameObject Prefab(string name, string tag = "Untagged", params Type[] components)
    {
        GameObject go = Make(name, null, tag);
        foreach (Type type in components) go.AddComponent(type);
        return Host.Prefab(go);
    }

    static GameObject[] Row(string name, int count, float z)
    {
        return Enumerable.Range(0, count).Select(i => Make(name + i, null, "Untagged", 10 * i, z)).ToArray();
    }

    static GameObject Item(string name, string tag, int slot, params string[] children)
    {
        GameObject item = Make(name, null, tag, 5 * slot, 200);
        item.AddComponent<BoxCollider>();
        item.AddComponent<MapMarker>();
        item.AddComponent<EnableDisableObjects>();
        foreach (string child in children) Make(child, item);
        return item;
    }

    static Image Panel(string name, GameObject parent)
    {
        GameObject panel = Make(name, parent);
        Make(name + "Text", panel).AddComponent<Text>();
        return panel.AddComponent<Image>();
    }

    // Gives each still-null public reference of the game's scripts a blank placeholder named after the field.
    static void Fill(GameObject parent)
    {
        foreach (GameObject go in Host.Objects)
            foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>().Where(mb => mb.GetType().Assembly == typeof(QuestManager).Assembly))
                foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (field.GetValue(script) == null && !SetByScripts.Contains(field.Name))
                        field.SetValue(script, Placeholder(field.FieldType, field.Name, parent));
    }

    static object Placeholder(Type type, string name, GameObject parent)
    {
        if (type == typeof(AudioClip)) return new AudioClip(name);
        if (type == typeof(AnimationClip)) return new AnimationClip(name);
        if (type == typeof(Material)) return new Material(name);
        if (type == typeof(GameObject)) return Make(name, parent);
        if (type == typeof(Transform)) return Make(name, parent).transform;
        if (type == typeof(Image)) return Panel(name, parent);
        if (typeof(Component).IsAssignableFrom(type)) return Make(name, parent).AddComponent(type);
        return null;
    }
}
