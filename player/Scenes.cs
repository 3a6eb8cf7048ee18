// The scenes as their scene files would build them: the game's objects with their components and
// fields wired. There is no art: objects are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Cameras;
using XFrameEffect;

static class Scenes
{
    /// <summary>
    /// The UI camera renders only 1 &lt;&lt; 5 = 32, this layer, while the game cameras' mask of 1
    /// covers only layer 0, so each set of cameras sees only its own objects.
    /// </summary>
    const int UILayer = 5;
    /// <summary>
    /// Both scenes give their CarColor this same array, so an index saved in the main menu paints
    /// the same colour in a level; valid indexes are 0 to 3.
    /// </summary>
    static readonly Color[] Palette = { Color.white, new Color(0.8f, 0.1f, 0.1f), new Color(0.1f, 0.3f, 0.9f), new Color(0.1f, 0.7f, 0.2f) };

    /// <summary>
    /// Every name from Lv_1 to Lv_200 maps to the same Level builder, so all levels share one
    /// layout; the 200 matches the level buttons built in MainMenu.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        for (int i = 1; i <= 200; i++) Engine.Scenes["Lv_" + i] = Level;
    }

    /// <summary>
    /// With active false the object starts hidden, as the panels and dialogs do.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, Vector3 position = default)
    {
        var g = new GameObject(name);
        g.transform.position = position;
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The callback is a method bound to an existing component, so the click runs on that instance;
    /// Player's "click NAME" reaches it by sending OnClick to the object.
    /// </summary>
    static GameObject Button(string name, GameObject parent, EventDelegate.Callback onClick)
    {
        var g = Obj(name, parent);
        g.AddComponent<GUIButton>().onClick.Add(new EventDelegate(onClick));
        return g;
    }

    static UILabel Label(string name, GameObject parent) => Obj(name, parent).AddComponent<UILabel>();

    /// <summary>
    /// Each hazard stands unparented at a world position, with a Collider so raycasts and contact
    /// commands can find it; the behaviour is returned so the caller can wire its fields.
    /// </summary>
    static T Hazard<T>(string name, Vector3 position) where T : Component, new()
    {
        var g = Obj(name, null, true, position);
        g.AddComponent<Collider>();
        return g.AddComponent<T>();
    }

    /// <summary>
    /// The tween starts disabled because UITweener moves only while enabled; the hazard that owns
    /// it decides when it plays.
    /// </summary>
    static T Tween<T>(GameObject g) where T : UITweener, new()
    {
        var t = g.AddComponent<T>();
        t.enabled = false;
        return t;
    }

    /// <summary>
    /// The MainCamera tag lets Camera.main find it; with several such cameras in a level, the first
    /// live one is returned.
    /// </summary>
    static GameObject Camera(string name, GameObject parent)
    {
        var g = Obj(name, parent);
        g.tag = "MainCamera";
        g.AddComponent<Camera>().cullingMask = 1;
        return g;
    }

    static void SceneBasics()
    {
        Obj("GameSystem").AddComponent<GameSystem>();
        var holder = Obj("MusicHolder");
        holder.AddComponent<DontDestroy>().Music = Obj("Music", holder);
        var manager = Obj("SceneManager").AddComponent<cd2_SceneManager>();
        manager.loadingPanel = Obj("LoadingPanel", manager.gameObject, false);
        manager.loadingBar = Obj("LoadingBar", manager.loadingPanel).AddComponent<UIProgressBar>();
    }

    /// <summary>
    /// Sprite and label sit on the toggle's own object, and the text keys follow the key, so
    /// "Music" gives "Music On" and "Music Off".
    /// </summary>
    static void Toggle(string name, string key, GameObject parent)
    {
        var toggle = Obj(name, parent).AddComponent<GUITogleButton>();
        toggle.key = key;
        toggle.buttonSprite = toggle.gameObject.AddComponent<UISprite>();
        toggle.buttonText = toggle.gameObject.AddComponent<UILabel>();
        toggle.normalSprite = "toggle_on";
        toggle.pressedSprite = "toggle_off";
        toggle.normalKey = key + " On";
        toggle.pressedKey = key + " Off";
    }

    /// <summary>
    /// Each button's index is cast to ControlType, so the three names must stay in the enum's
    /// order. Each lambda captures the button declared inside the loop, not i, so each click
    /// reports its own type.
    /// </summary>
    static void ControlSelect(GameObject parent, bool isGamePlay)
    {
        var select = Obj("ControlSelect", parent).AddComponent<GUIControlSelect>();
        select.isGamePlay = isGamePlay;
        var sprites = new UISprite[3];
        string[] names = { "Wheel", "Arrows", "Gyro" };
        for (int i = 0; i < 3; i++)
        {
            var button = Obj(names[i], select.gameObject).AddComponent<GUIPButton>();
            button._ButtonTyps = (GUIPButton.ControlType)i;
            sprites[i] = button.gameObject.AddComponent<UISprite>();
            button.onClick.Add(new EventDelegate(() => select.ControlSelect(button._ButtonTyps)));
        }
        select.uISprite1 = sprites[0];
        select.uISprite2 = sprites[1];
        select.uISprite3 = sprites[2];
    }

    static void MainMenu()
    {
        SceneBasics();
        var ads = Obj("Ads");
        ads.AddComponent<AdmobControl>();
        ads.AddComponent<UnityAdsManager>();

        // Only BottomPanel starts visible; the level, customise and settings panels start hidden,
        // each with a Back button wired to ExitButton.
        var gui = Obj("MainMenuGUI").AddComponent<MainMenuGUI>();
        var root = gui.gameObject;
        var bottom = gui.BottomPanel = Obj("BottomPanel", root);
        Button("QuickStart", bottom, gui.QuickStartButton);
        Button("Start", bottom, gui.StartButton);
        Button("Customize", bottom, gui.CustomizeButton);
        Button("Settings", bottom, gui.SettingButton);

        var levels = gui.LevelSelectPanel = Obj("LevelSelectPanel", root, false);
        gui.ScrollPanel = Obj("ScrollPanel", levels);
        gui.ScrollBar = Obj("ScrollBar", levels).AddComponent<UIScrollBar>();
        for (int i = 0; i < 200; i++)
        {
            var level = Obj("Level" + (i + 1).ToString("000"), gui.ScrollPanel).AddComponent<LevelButton>();
            level.lineNo = i / 5;
            level.levelNo = i % 5 + 1;
            level.bodySprite = level.gameObject.AddComponent<UISprite>();
            level.levelLabel = level.gameObject.AddComponent<UILabel>();
        }
        Button("Back", levels, gui.ExitButton);

        var customize = gui.CustomizePanel = Obj("CustomizePanel", root, false);
        ControlSelect(customize, false);
        var carColor = Obj("CarColor", customize).AddComponent<CarColor>();
        carColor.colors = Palette;
        // One button per palette entry; clicking calls SelectColor, which saves the index. The
        // menu's CarColor has no car, so nothing is painted here.
        for (int i = 0; i < Palette.Length; i++)
        {
            var color = Obj("Color" + i, customize).AddComponent<GUIColorSelectButton>();
            color.colorIndex = i;
            color.gameObject.AddComponent<UISprite>();
            color.onClick.Add(new EventDelegate(() => carColor.SelectColor(color.colorIndex)));
        }
        Button("Back", customize, gui.ExitButton);

        var settings = gui.SettingsPanel = Obj("SettingsPanel", root, false);
        Toggle("MusicToggle", "Music", settings);
        Toggle("SoundToggle", "Sound", settings);
        Button("Back", settings, gui.ExitButton);

        var exit = Obj("ExitPanel").AddComponent<ExitPanel>();
        exit.exitPanel = Obj("ExitDialog", exit.gameObject, false);
        Button("Yes", exit.exitPanel, exit.ClickYES);
        Button("No", exit.exitPanel, exit.ClickNO);

        // The user-name label lives in OnLoginPanel, hidden at start, while the achievement label
        // stays under GPService itself.
        var gp = Obj("GPService").AddComponent<GPService>();
        gp.LoginButton = Button("Login", gp.gameObject, gp.ClickLogin);
        gp.LoginButton.AddComponent<UISprite>();
        gp.OnLoginPanel = Obj("OnLoginPanel", gp.gameObject, false);
        gp.infoLB = Label("UserName", gp.OnLoginPanel);
        gp.AchLB = Label("Achievement", gp.gameObject);

        var display = Obj("Display");
        display.AddComponent<FixedFPS>().FPS = 60;
        display.AddComponent<ResulationSetting>();
        display.AddComponent<devinfo>().dbg = Label("DeviceInfo", display);
    }

    static void Level()
    {
        SceneBasics();
        var title = Obj("LevelTitle").AddComponent<FpsRead>();
        title.fpsLabel = title.gameObject.AddComponent<UILabel>();

        // The car gets a MeshRenderer with its own material, and CarColor.car points at it so
        // Start paints it from the saved index.
        var car = Obj("Car");
        car.tag = "car";
        car.AddComponent<PlayController>();
        car.AddComponent<Collider>();
        var paint = car.AddComponent<MeshRenderer>();
        paint.material = new Material("CarPaint");
        var carColor = Obj("CarColor").AddComponent<CarColor>();
        carColor.colors = Palette;
        carColor.car = paint;

        // Objects lie along +z: barrier at 20, wall 30, gate 40, bar 50, mine 60, lift 70, ring
        // 80, traffic 100, finish 120. The wall's renderer gives OnBlink a material to swap.
        var wall = Obj("Wall", null, true, new Vector3(5, 0, 30));
        wall.tag = "Collision";
        wall.AddComponent<Collider>();
        wall.AddComponent<MeshRenderer>().material = new Material("Wall");
        var finish = Obj("Finish", null, true, new Vector3(0, 0, 120));
        finish.tag = "finish";
        finish.AddComponent<Collider>();

        var barrier = Hazard<AutoBarrier>("Barrier", new Vector3(0, 0, 20));
        barrier.openClose = Tween<TweenRotation>(barrier.gameObject);
        barrier.startDelay = 1;
        var gate = Hazard<auroBarrier>("Gate", new Vector3(0, 0, 40));
        gate.openClose = Tween<TweenRotation>(gate.gameObject);
        gate.startDelay = 2;
        var bar = Hazard<DeepBar>("DeepBar", new Vector3(0, 0.32f, 50));
        bar.twPos = Tween<TweenPosition>(bar.gameObject);
        bar.delay = 1;
        bar.open = 3;
        bar.close = 3;
        var mine = Hazard<Mine>("Mine", new Vector3(0, 0, 60));
        // The mine body is a child placed at the mine's own world point, with a material apart
        // from the blink one; the explosion starts hidden.
        mine.obj = Obj("MineBody", mine.gameObject, true, new Vector3(0, 0, 60));
        mine.obj.AddComponent<MeshRenderer>().material = new Material("Mine");
        mine.blink = new Material("MineBlink");
        mine.effect = Obj("Explosion", mine.gameObject, false);
        mine.startDelay = 1;
        var lift = Hazard<asansor>("Lift", new Vector3(0, 0, 70));
        lift.tw = Tween<TweenPosition>(lift.gameObject);
        // The lift's tween runs 5 units up, from (0, 0, 70) to (0, 5, 70), and the ring sits at
        // height 5, level with the lift's top.
        lift.from = new Vector3(0, 0, 70);
        lift.to = new Vector3(0, 5, 70);
        var ring = Hazard<RingPlatform>("Ring", new Vector3(0, 5, 80)).gameObject;
        // The ring's tween turns from (0, 0, 0) to a full 360 degrees about y over 8 seconds, once
        // something enables it.
        var turn = Tween<TweenRotation>(ring);
        turn.to = new Vector3(0, 360, 0);
        turn.duration = 8;
        var traffic = Obj("Traffic", null, true, new Vector3(0, 0, 100)).AddComponent<NpcGenerater>();
        traffic.NpcCount = 5;
        // The NpcCar template sits under the inactive Prefabs object, which keeps it out of play
        // while NpcGenerater holds it.
        traffic.NpcPrefab = Obj("NpcCar", Obj("Prefabs", null, false));
        traffic.NpcPrefab.AddComponent<Collider>();

        var cams = Obj("CamSystem").AddComponent<CamSystem>();
        var follow = Camera("FollowCam", cams.gameObject);
        follow.AddComponent<CameraFollow>();
        var high = Camera("HighCam", cams.gameObject);
        // HighCam follows from (0, 12, -12), higher and further back than CameraFollow's default
        // (0, 3, -6); the list order is follow, high, touch.
        high.AddComponent<CameraFollow>().offset = new Vector3(0, 12, -12);
        cams.touchCam = Camera("TouchCam", cams.gameObject).AddComponent<AutoCam>();
        cams.cams = new List<GameObject> { follow, high, cams.touchCam.gameObject };

        var ui = Obj("UI");
        // At z = -10 the UI camera's +z rays pass through UI objects at z = 0.
        var uiCamera = Obj("UICamera", ui, true, new Vector3(0, 0, -10)).AddComponent<Camera>();
        uiCamera.cullingMask = 1 << UILayer;
        var gui = Obj("PlayGUI", ui).AddComponent<PlayGUI>();
        var root = gui.gameObject;
        var hud = gui.buttons = Obj("HUD", root);
        Button("Pause", hud, gui.ClickPauseButton);
        gui.skipButton = Button("Skip", hud, gui.ClickSkipLevelButton).AddComponent<UISprite>();
        gui.skipCountLB = Label("SkipCount", hud);
        var camSelect = Obj("CamSelect", hud).AddComponent<GUICamSelectButton>();
        camSelect.caminfo = camSelect.gameObject.AddComponent<UILabel>();

        var controls = gui.controlGUIPanel = Obj("Controls", root);
        var input = Obj("InputAPI", controls).AddComponent<InputAPI>();
        // Wheel, collider and texture share one point; the collider is 0.8 by 0.8 and tagged
        // steeringwheel, so a ray from the UI camera hits it within 0.4 of (-1.2, -0.5).
        var wheelAt = new Vector3(-1.2f, -0.5f, 0);
        var wheel = input.steeringWheel = Obj("SteeringWheel", controls, true, wheelAt);
        wheel.layer = UILayer;
        var steering = wheel.AddComponent<SteeringWheel_V1>();
        steering.direksiyon = Obj("WheelCollider", wheel, true, wheelAt);
        steering.direksiyon.tag = "steeringwheel";
        steering.direksiyon.AddComponent<Collider>().size = new Vector3(0.8f, 0.8f, 1);
        steering.direksiyonTexture = Obj("WheelTexture", wheel, true, wheelAt);
        steering.direksiyonTexture.AddComponent<UISprite>().spriteName = "wheel";
        // Setting InputAPI.ControlType shows this panel or the wheel, and neither for Gyro.
        input.buttons = Obj("ArrowButtons", controls);

        var pause = gui.pausePanel = Obj("PausePanel", root, false);
        Button("Resume", pause, gui.ClickResumeButton);
        Button("Settings", pause, gui.SettingButton);
        Button("Restart", pause, gui.ClickRestartButton);
        Button("Menu", pause, gui.ClickMainMenuButton);
        var settings = gui.settingsPanel = Obj("SettingsPanel", root, false);
        Toggle("MusicToggle", "Music", settings);
        Toggle("SoundToggle", "Sound", settings);
        ControlSelect(settings, true);
        Button("Resume", settings, gui.ClickResumeButton);
        var over = gui.gameOverPanel = Obj("GameOver", root, false);
        Button("Restart", over, gui.ClickRestartButton);
        Button("Menu", over, gui.ClickMainMenuButton);
        var completed = gui.levelCompletedPanel = Obj("LevelCompleted", root, false);
        Button("Next", completed, gui.ClickNextLevelButton);
        Button("Restart", completed, gui.ClickRestartButton);
        Button("Menu", completed, gui.ClickMainMenuButton);

        var engine = Obj("EngineSound").AddComponent<EngineSound>();
        engine.sound = Obj("EngineAudio", engine.gameObject);
        Obj("OnBlink").AddComponent<OnBlink>().blink = new Material("Blink");
        var fps = Obj("FPSCounter");
        fps.AddComponent<XFrameManager>();
        fps.AddComponent<XFrameFPSInfo>();

        // The minimap camera sees layer 0 like the game cameras; its viewport gets the UI camera
        // and two corners under the HUD frame, at (1, 0.9) and (1.7, 0.3), spanning 0.7 by 0.6
        // units.
        var minimap = Obj("MinimapCamera", ui);
        minimap.AddComponent<Camera>().cullingMask = 1;
        var viewport = minimap.AddComponent<UIViewport>();
        viewport.sourceCamera = uiCamera;
        var frame = Obj("MinimapFrame", hud);
        viewport.topLeft = Obj("TopLeft", frame, true, new Vector3(1, 0.9f, 0)).transform;
        viewport.bottomRight = Obj("BottomRight", frame, true, new Vector3(1.7f, 0.3f, 0)).transform;
    }
}
