// The scenes, built in code with the fields set as each scene's inspector would: the two games'
// menus (scene 0) and races (scene 1). Art is left out: an object stands for each model and screen.
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
    /// <summary>
    /// Several literal arrays below, the bike prices and both Money arrays, are written with three
    /// entries each, the same as these counts, so a count change needs them changed too.
    /// </summary>
    public const int Levels = 3, BikeCount = 3;

    /// <summary>
    /// Scene 0 of the MainMenuManager game. LoadScene runs it with building set, so no Awake fires
    /// until every field below has been assigned.
    /// </summary>
    void MainMenu()
    {
        var menu = Make("MainMenuManager").AddComponent<MainMenuManager>();
        // Menu gives each screen an Animator and registers its name as shown, so Show lists it
        // only while its "Come" bool is true.
        menu.MainMenuScreen = Menu("MainMenuScreen");
        menu.LevelSelectionScreen = Menu("LevelSelectionScreen");
        menu.LevelLockDialog = Menu("LevelLockDialog");
        menu.InsufficientDialog = Menu("InsufficientDialog");
        menu.LoadingScreen = Menu("LoadingScreen");
        // Content is a child of LevelSelectionScreen, so the locks and best-time labels under it
        // count as visible only while that screen is open; x and y are local to it.
        menu.Content = Make("Content", menu.LevelSelectionScreen, x: 40, y: 300);
        menu.LevelLockImage = new GameObject[Levels];
        menu.BestTimeText = new Text[Levels];
        for (int i = 0; i < Levels; i++)
        {
            // Each lock image is registered as shown. The best-time labels are not: they appear
            // only in Show's texts list.
            menu.LevelLockImage[i] = Make($"Level {i + 1} lock", menu.Content, shown: true);
            menu.BestTimeText[i] = Label($"Level {i + 1} best", menu.Content);
        }
        // The menu bikes have no parent screen, so Show lists every active one whichever screen is
        // open.
        menu.bikes = new GameObject[BikeCount];
        for (int i = 0; i < BikeCount; i++)
            menu.bikes[i] = Make($"Bike {i + 1}", shown: true);
        // Bike 1 costs 0.
        menu.BikePrice = new[] { 0, 500, 2500 };
        menu.LockImage = Make("Bike lock", menu.MainMenuScreen, shown: true);
        menu.BuyButton = Make("Buy button", menu.MainMenuScreen, shown: true);
        menu.MoneyText = Label("Money", menu.MainMenuScreen);
        menu.BikePriceText = Label("Price", menu.MainMenuScreen);
        // This is the only Toggle in the scene; the host's toggle command flips the first Toggle
        // it finds and then taps SoundOnOff.
        menu.Sound = Make("Sound", menu.MainMenuScreen).AddComponent<Toggle>();
        menu.bg = Make("Music").AddComponent<AudioSource>();
        menu.SFx = Make("Effects").AddComponent<AudioSource>();
    }

    /// <summary>
    /// Scene 1 of the MainMenuManager game; the host's scene builder picks it for any build index
    /// other than 0 when the game is not "Play".
    /// </summary>
    void GameManagerRace()
    {
        var race = Make("GameManager").AddComponent<GameManager>();
        // The pause and control buttons get Animators but are not registered as shown, so Show
        // never lists them.
        race.PauseButton = Make("Pause button").AddComponent<Animator>().gameObject;
        race.ControlButton = Make("Control button").AddComponent<Animator>().gameObject;
        race.PauseMenuParentObject = Menu("PauseMenu");
        race.ControlMenuParentObject = Menu("ControlMenu");
        race.LoadingScreenParentObject = Menu("LoadingScreen");
        race.GameOverMenuParentObject = Menu("GameOverMenu");
        race.GameWinMenuParentObject = Menu("GameWinMenu");
        race.CountDown = Label("Clock");
        race.TimeLeft = 60;
        race.MoneyText = Label("Money");
        race.FlipCard = Menu("FlipCard");
        race.FlipCardText = Label("Stunt", race.FlipCard);
        // GoScore is an animated Menu here, carrying its own "+20" Text. In Game_ManagerRace it is
        // a plain object with no Animator.
        race.GoScore = Menu("Score");
        race.GoScore.AddComponent<Text>().text = "+20";
        (race.Left, race.Right, race.ControlHub) = Controls();
        race.wrongwayIndicator = Make("WrongWay");
        race.Car = Make("Point of interest");
        race.SFx = Make("Effects").AddComponent<AudioSource>();
        race.Bg = Make("Music").AddComponent<AudioSource>();
        // The returned camera is dropped here; it is still found through its "MainCamera" tag.
        MainCamera();
        race.Levels = new GameObject[Levels];
        race.BikeInstaPoint = new GameObject[Levels];
        race.finishPoint = new GameObject[Levels];
        for (int i = 0; i < Levels; i++)
        {
            // Level roots sit 100 apart on x. Start and finish are local to each root, so every
            // level keeps the same 290 units between z 10 and z 300.
            race.Levels[i] = Make($"Level {i + 1}", shown: true, x: 100 * i);
            race.BikeInstaPoint[i] = Make("Start", race.Levels[i], z: 10);
            race.finishPoint[i] = Make("Finish line", race.Levels[i], z: 300);
        }
        // Prefabs is inactive, so everything under it is inactive in the hierarchy. Begin gives it
        // no Start, and Visible fails at this parent, so Show never lists it.
        var prefabs = Make("Prefabs", active: false);
        // One ragdoll is shared by all three bikes.
        var ragdoll = Make("Ragdoll", prefabs, shown: true);
        race.Bikes = new GameObject[BikeCount];
        for (int i = 0; i < BikeCount; i++)
            race.Bikes[i] = Bike(i, prefabs, ragdoll, true);
    }

    /// <summary>
    /// Scene 0 of the Play game.
    /// </summary>
    void PlayMenu()
    {
        var menu = Make("Play").AddComponent<Play>();
        // The Play object carries its own AudioSource next to the separate Music and Effects
        // sources.
        menu.gameObject.AddComponent<AudioSource>();
        menu.ButtonSound = new AudioClip();
        menu.bg = Make("Music").AddComponent<AudioSource>();
        menu.SFx = Make("Effects").AddComponent<AudioSource>();
        // Panels are Images without an Animator, so Visible follows only their active flag. Only
        // Front starts active; the others stay hidden until a script activates them.
        menu.front = Panel("Front", true);
        menu.SelectLevel = Panel("SelectLevel", false);
        menu.SelectBike = Panel("SelectBike", false);
        menu.Loading = Panel("Loading", false);
        menu.SettingI = Panel("Settings", false);
        menu.Error = Panel("Error", false);
        // Both money labels are named "Money", so Show prints them under the same name. Each
        // appears only while its panel is active.
        menu.MoneyT = Label("Money", menu.front.gameObject);
        menu.MoneyT1 = Label("Money", menu.SelectBike.gameObject);
        menu.SoundOnB = Make("SoundOn button", menu.SettingI.gameObject, shown: true).AddComponent<Button>();
        menu.SoundOffB = Make("SoundOff button", menu.SettingI.gameObject, shown: true).AddComponent<Button>();
        // Select and Purchase start inactive inside SelectBike, so both that panel and the button
        // must be active before they show.
        menu.SelectButton = Make("Select button", menu.SelectBike.gameObject, shown: true, active: false).AddComponent<Button>();
        menu.PurchaseButton = Make("Purchase button", menu.SelectBike.gameObject, shown: true, active: false).AddComponent<Button>();
        // The price label is kept in no field and is reached only through the Purchase button it
        // hangs under.
        Label("Price", menu.PurchaseButton.gameObject);
        menu.Money = new[] { 0, 100, 500 };
        menu.Bikes = Make("Bikes", shown: true, active: false);
        menu.Bike = new GameObject[BikeCount];
        // Only Bike 1 starts active, and Bikes itself starts inactive, so no bike shows until a
        // script activates Bikes.
        for (int i = 0; i < BikeCount; i++)
            menu.Bike[i] = Make($"Bike {i + 1}", menu.Bikes, shown: true, active: i == 0);
        menu.LevelDesign = Make("Level design", shown: true);
        menu.Plate = Make("Plate", shown: true, active: false);
        menu.FrontBike = Make("Front bike", shown: true);
        // The Rider has both an Animator and FrontPlayer, so PlayFrame sends it OnAnimatorIK each
        // frame while the Animator is enabled.
        var rider = Make("Rider", menu.FrontBike, y: 1);
        rider.AddComponent<Animator>();
        var front = rider.AddComponent<FrontPlayer>();
        front.IK_rightHandTarget = Make("Right grip", menu.FrontBike, x: 0.3f, y: 1.2f, z: 0.6f).transform;
        front.IK_leftHandTarget = Make("Left grip", menu.FrontBike, x: -0.3f, y: 1.2f, z: 0.6f).transform;
        // camPoint has no parent, unlike the grips, which ride under FrontBike.
        front.camPoint = Make("Camera point", x: 2, y: 1.5f, z: -4).transform;
        // LockUnlockScript sits on the SelectLevel panel, which starts inactive, so its Start
        // waits until that panel is active in the hierarchy.
        var levels = menu.SelectLevel.gameObject.AddComponent<LockUnlockScript>();
        levels.Lock = Make("Locks", menu.SelectLevel.gameObject);
        levels.Unlock = Make("Unlocks", menu.SelectLevel.gameObject);
        for (int i = 0; i < Levels; i++)
        {
            Make($"Level {i + 1} lock", levels.Lock, shown: true);
            Make($"Level {i + 1} open", levels.Unlock, shown: true);
        }
    }

    /// <summary>
    /// Scene 1 of the Play game.
    /// </summary>
    void Game_ManagerRace()
    {
        var race = Make("Game_Manager").AddComponent<Game_Manager>();
        race.gameObject.AddComponent<AudioSource>();
        race.ButtonSound = new AudioClip();
        race.WaterSplashSnd = new AudioClip();
        race.SFx = Make("Effects").AddComponent<AudioSource>();
        race.Bg = Make("Music").AddComponent<AudioSource>();
        race.PauseI = Panel("PauseMenu", false);
        race.gameover = Panel("GameOver", false);
        race.Complete = Panel("Complete", false);
        race.moneyT = Label("Reward", race.Complete.gameObject);
        race.TimeT = Label("Time", race.Complete.gameObject);
        race.TotalMoneyT = Label("Total", race.Complete.gameObject);
        race.CountDown = Label("Clock");
        race.MoneyText = Label("Money");
        // FlipCard here is a plain object that starts inactive, not an animated Menu as in
        // GameManagerRace.
        race.FlipCard = Make("FlipCard", shown: true, active: false);
        race.FlipCardText = Label("Stunt", race.FlipCard);
        race.GoScore = Make("Score");
        race.GoScore.AddComponent<Text>().text = "+20";
        race.Money = new[] { 100, 150, 200 };
        race.ControlHub = Controls().hub;
        race.Cam = MainCamera();
        race.Levels = new GameObject[Levels];
        race.LevelSelect = Make("Levels");
        race.FinishLine = new GameObject[Levels];
        for (int i = 0; i < Levels; i++)
            race.FinishLine[i] = Make("Finish line", Make($"Level {i + 1}", race.LevelSelect, shown: true, x: 100 * i), z: 300);
        var prefabs = Make("Prefabs", active: false);
        var ragdoll = Make("Ragdoll", prefabs, shown: true);
        race.WaterSpalashEffect = Make("Splash", prefabs, shown: true);
        // The Bikes parent is active, but each bike is switched off right after it is built, so
        // none takes part until a script activates it.
        race.Bikes = Make("Bikes");
        for (int i = 0; i < BikeCount; i++)
            Bike(i, race.Bikes, ragdoll, false).SetActive(false);
    }

    /// <summary>The steering buttons under one JoyStickScript, the mobile input and the control hub.</summary>
    (GameObject left, GameObject right, GameObject hub) Controls()
    {
        var controls = Make("Controls");
        // JoyStickScript sits on the parent of the Left and Right buttons returned below.
        controls.AddComponent<JoyStickScript>();
        Make("MobileInput").AddComponent<MobileInputGet>();
        var hub = Make("ControlHub");
        hub.AddComponent<controlHub>();
        return (Make("Left", controls), Make("Right", controls), hub);
    }

    /// <summary>
    /// Camera.main finds this camera only while its Camera is enabled and the tag stays
    /// "MainCamera".
    /// </summary>
    GameObject MainCamera()
    {
        var camera = Make("Main Camera", y: 3, z: -6);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<RMCSmoothFollow>();
        return camera;
    }

    /// <summary>A race bike with its wheels, camera points and rider; the rider's head reports in
    /// the Game_Manager race, Mecanim animates it in the GameManager race.</summary>
    GameObject Bike(int index, GameObject parent, GameObject ragdoll, bool gameManagerRace)
    {
        var bike = Make($"Bike {index + 1}", parent, shown: true);
        Make("Camera target", bike, y: 1);
        bike.AddComponent<Rigidbody>();
        // The front wheel sits at z 0.8 and the back at -0.8. The host's air and land commands set
        // grounded on every Wheel in the scene.
        bike.AddComponent<VehicleParent>().wheels = new[] { Make("Front wheel", bike, z: 0.8f).AddComponent<Wheel>(), Make("Back wheel", bike, z: -0.8f).AddComponent<Wheel>() };
        // BIkeCollisionScript on the bike root is what the host's hit and enter commands send
        // their messages to.
        var collision = bike.AddComponent<BIkeCollisionScript>();
        collision.CameraInstaPoint = Make("Camera mount", bike, y: 2, z: -5);
        collision.BackPoint = Make("Back view", bike, y: 4, z: -9);
        collision.FrontPoint = Make("Front view", bike, y: 2, z: -5);
        collision.CharRagdol = ragdoll;
        collision.Char = Make("Char", bike, y: 0.5f);
        collision.Char.AddComponent<Animator>();
        // PlayerControllerScript shares Char with an Animator, so it receives OnAnimatorIK each
        // frame; its grip, peg and elbow points are children of the bike, not of Char.
        var rider = collision.Char.AddComponent<PlayerControllerScript>();
        rider.bike = bike.transform;
        rider.LookAtpoint = Make("Look point", bike, y: 1.5f, z: 10).transform;
        rider.SpinePoint = Make("Spine", bike, y: 1).transform;
        rider.ChestPoint = Make("Chest", bike, y: 1.3f).transform;
        rider.LeftElbowPoint = Make("Left elbow", bike, x: -0.5f, y: 1.2f).transform;
        rider.RightElbowPoint = Make("Right elbow", bike, x: 0.5f, y: 1.2f).transform;
        rider.LeftHandPos = Make("Left grip", bike, x: -0.3f, y: 1.1f, z: 0.6f).transform;
        rider.RightHandPos = Make("Right grip", bike, x: 0.3f, y: 1.1f, z: 0.6f).transform;
        rider.LeftFootPos = Make("Left peg", bike, x: -0.2f, y: 0.4f).transform;
        rider.RightFootPos = Make("Right peg", bike, x: 0.2f, y: 0.4f).transform;
        if (gameManagerRace)
            collision.Char.AddComponent<Mecanim>();
        else
        {
            // The host's head command sends OnCollisionEnter to this HeadCollision.
            var head = Make("Head", collision.Char, y: 1.2f).AddComponent<HeadCollision>();
            head.Char = collision.Char;
            head.Ragdol = ragdoll;
        }
        return bike;
    }

    /// <summary>
    /// The object is parented before localPosition is set, so x, y and z are relative to the
    /// parent. shown registers the name, not the object, so every object with that name counts as a
    /// screen until the next scene load clears the set.
    /// </summary>
    GameObject Make(string name, GameObject parent = null, bool shown = false, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        if (parent)
            made.transform.SetParent(parent.transform);
        made.transform.localPosition = new Vector3(x, y, z);
        made.SetActive(active);
        if (shown)
            shownNames.Add(name);
        return made;
    }

    GameObject Menu(string name)
    {
        // A new Animator reads false for "Come", so every Menu starts closed in Show, even though
        // it is active.
        var menu = Make(name, shown: true);
        menu.AddComponent<Animator>();
        return menu;
    }

    Image Panel(string name, bool active) => Make(name, shown: true, active: active).AddComponent<Image>();

    /// <summary>
    /// Labels are never registered as shown; Show prints their text while the Text is enabled and
    /// every ancestor is active.
    /// </summary>
    Text Label(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();
}
