// One test a job of ../shared/JOBS.md, played through the start's scenes and typed commands, then
// the rules those jobs rest on.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    readonly StringWriter output = new StringWriter();
    readonly Player player;

    public JobTests()
    {
        Console.SetOut(output);
        player = new Player();
    }

    void Play(params string[] lines)
    {
        foreach (var line in lines) player.Run(line);
    }

    void EnterLevel(string level = "Lv_1")
    {
        PlayerPrefs.SetString("QuickLevel", level);
        Play("click QuickStart", "wait 0.1");
    }

    static GameObject Obj(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
    static T Get<T>(string name) => Obj(name).GetComponent<T>();
    static bool Shown(string name) => Obj(name) != null;
    static int Alpha(string name) => ((Color32)Get<UISprite>(name).color).a;
    static string Scene => SceneManager.GetActiveScene().name;
    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.05f, expected + 0.05f);
    int Count(string printed) => Regex.Matches(output.ToString(), printed).Count;

    [Fact]
    public void Job01_MainMenuPanels_OpenAndBackClosesThem()
    {
        foreach (var (button, panel) in new[] { ("Start", "LevelSelectPanel"), ("Customize", "CustomizePanel"), ("Settings", "SettingsPanel") })
        {
            Play("click " + button);
            Assert.True(Shown(panel));
            Assert.False(Shown("BottomPanel"));
            Play("click Back");
            Assert.False(Shown(panel));
            Assert.True(Shown("BottomPanel"));
        }
    }

    [Fact]
    public void Job02_BackKey_QuitDialogOnMainScreen_BackInSubPanel()
    {
        Play("key Escape");
        Assert.True(Shown("ExitDialog"));
        Play("click No", "click Settings", "key Escape");
        Assert.False(Shown("ExitDialog"));
        Assert.False(Shown("SettingsPanel"));
        Assert.True(Shown("BottomPanel"));
        Play("key Escape", "click Yes");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void Job03_LevelSelect_LockedLevelsIgnoreClicks_OpenOnesLoad()
    {
        PlayerPrefs.SetInt("Lv_7", 1);
        Play("click Start");
        Assert.Equal("001", Get<UILabel>("Level001").text);
        Assert.Equal("200", Get<UILabel>("Level200").text);
        Assert.Equal(255, Alpha("Level001"));
        Assert.Equal(255, Alpha("Level007"));
        Assert.Equal(100, Alpha("Level002"));
        Play("click Level002");
        Assert.Equal("MainMenu", Scene);
        Play("click Level007");
        Assert.Equal("Lv_7", Scene);
    }

    [Fact]
    public void Job04_QuickStart_LoadsLv1AtFirst_ThenTheSavedLevel()
    {
        Play("click QuickStart");
        Assert.Equal("Lv_1", Scene);
        PlayerPrefs.SetString("QuickLevel", "Lv_9");
        Play("click Pause", "click Menu", "click QuickStart");
        Assert.Equal("Lv_9", Scene);
    }

    [Fact]
    public void Job05_LoadingScreen_ShownWithTheLoadsProgress()
    {
        var manager = cd2_SceneManager.Instance;
        Play("click QuickStart");
        Assert.True(manager.loadingPanel.activeSelf);
        Assert.Equal(0.9f, manager.loadingBar.value);
        Assert.Equal("Lv_1", Scene);
    }

    [Fact]
    public void Job06_LevelTitle_FromSceneName()
    {
        EnterLevel("Lv_123");
        Assert.Equal("LEVEL 123", Get<UILabel>("LevelTitle").text);
    }

    [Fact]
    public void Job07_Crash_BlinksHidesHudAndShowsGameOverAfter2s()
    {
        EnterLevel();
        Play("hit Car Wall");
        Assert.Equal("Blink", Get<MeshRenderer>("Wall").material.name);
        Assert.False(Shown("HUD"));
        Assert.False(Shown("Controls"));
        Play("enter Car Finish", "wait 1.5");
        Assert.False(Shown("GameOver"));
        Play("wait 1");
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("LevelCompleted"));
    }

    [Fact]
    public void Job07_CrashLatch_OneGameOverARun()
    {
        EnterLevel();
        Play("hit Car Wall");
        PlayGUI.Instance.ClickResumeButton();
        Play("hit Car Wall");
        Assert.True(Shown("HUD"));
    }

    [Fact]
    public void Job08_Finish_ShowsCompleteAndUnlocksNext()
    {
        EnterLevel();
        Play("enter Car Finish", "wait 0.3");
        Assert.False(Shown("HUD"));
        Assert.False(Shown("LevelCompleted"));
        Play("wait 0.3");
        Assert.True(Shown("LevelCompleted"));
        Assert.Equal(2, PlayerPrefs.GetInt("MaxLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Lv_2"));
        Assert.Equal("Lv_2", PlayerPrefs.GetString("QuickLevel"));
    }

    [Fact]
    public void Job08_SetMaxLevel_OnlyRaises_AndPercentUnlocksUpToItsLevel()
    {
        PlayerPrefs.SetInt("MaxLevel", 10);
        EnterLevel("Lv_3");
        Play("enter Car Finish", "wait 1");
        Assert.Equal(10, PlayerPrefs.GetInt("MaxLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Lv_4"));
        Assert.Equal("Lv_4", PlayerPrefs.GetString("QuickLevel"));

        cd2_SceneManager.Instance.SetMaxLevel(25.0);
        Assert.Equal(50, PlayerPrefs.GetInt("MaxLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Lv_50"));
        Assert.Equal(0, PlayerPrefs.GetInt("Lv_51"));
        cd2_SceneManager.Instance.SetMaxLevel(10.0);
        Assert.Equal(50, PlayerPrefs.GetInt("MaxLevel"));
    }

    [Fact]
    public void Job09_NextRestartMenu_LoadTheirScenes_InterstitialOnFirstAndFourth()
    {
        EnterLevel();
        Play("enter Car Finish", "wait 1", "click Next");
        Assert.Equal("Lv_2", Scene);
        Assert.Equal(1, Count("interstitial shown"));
        Play("wait 0.1", "click Pause", "click Restart", "wait 0.1", "hit Car Wall", "wait 2.5", "click Restart");
        Assert.Equal("Lv_2", Scene);
        Assert.Equal(1, Count("interstitial shown"));
        Play("wait 0.1", "click Pause", "click Restart");
        Assert.Equal(2, Count("interstitial shown"));
        Play("wait 0.1", "click Pause", "click Menu");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(2, Count("interstitial shown"));
    }

    [Fact]
    public void Job10_Skip_SpendsOneShowsVideoUnlocksAndLoadsNext()
    {
        EnterLevel();
        Assert.Equal("40", Get<UILabel>("SkipCount").text);
        Play("click Skip", "wait 0.1");
        Assert.Equal("Lv_2", Scene);
        Assert.Equal(1, Count("video shown: rewardedVideo"));
        Assert.Equal("39", Get<UILabel>("SkipCount").text);
        Assert.Equal(1, PlayerPrefs.GetInt("Lv_2"));
    }

    [Fact]
    public void Job10_NoSkipsLeft_ButtonDimmedAndDeaf()
    {
        PlayerPrefs.SetInt("SKP", 0);
        EnterLevel();
        Assert.Equal(50, Alpha("Skip"));
        Play("click Skip");
        Assert.Equal("Lv_1", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("SKP"));
    }

    [Fact]
    public void Job11_Pause_IgnoresCrashAndFinish_ResumeRestoresPlay()
    {
        EnterLevel();
        Play("click Pause");
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("HUD"));
        Assert.False(Shown("Music"));
        Play("hit Car Wall", "enter Car Finish", "wait 2.5");
        Assert.False(Shown("GameOver"));
        Assert.False(Shown("LevelCompleted"));
        Play("click Settings", "click Resume");
        Assert.True(Shown("HUD"));
        Assert.True(Shown("Controls"));
        Assert.True(Shown("Music"));
        Play("hit Car Wall", "wait 2.5");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void Job12_MusicHolder_LivesOn_LaterCopiesRemoveThemselves()
    {
        var holder = DontDestroy.Instance;
        EnterLevel();
        Assert.True(Shown("Music"));
        Play("click Pause", "click Menu", "wait 0.1");
        Assert.Single(Engine.Objects, o => o.name == "MusicHolder");
        Assert.Same(holder, DontDestroy.Instance);
        Assert.True(Shown("Music"));
    }

    [Fact]
    public void Job13_Toggles_SaveZeroOrOne_AndMusicAndEngineSoundFollow()
    {
        Play("click Settings", "click MusicToggle");
        Assert.Equal("toggle_off", Get<UISprite>("MusicToggle").spriteName);
        Assert.Equal("Music Off", Get<UILabel>("MusicToggle").text);
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.False(Shown("Music"));
        Play("click MusicToggle");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.True(Shown("Music"));

        Play("click MusicToggle", "click SoundToggle", "click Back");
        EnterLevel();
        Assert.False(Shown("EngineAudio"));
        Play("click Pause", "click Settings", "click SoundToggle", "click Resume");
        Assert.True(Shown("EngineAudio"));
        Assert.False(Shown("Music"));
    }

    [Fact]
    public void Job14_ControlChoice_ShownSavedAndUsedInLevel()
    {
        Play("click Customize", "click Gyro");
        Assert.Equal(new[] { 100, 100, 255 }, new[] { Alpha("Wheel"), Alpha("Arrows"), Alpha("Gyro") });
        Assert.Equal("Gyro", PlayerPrefs.GetString("ControlSelect"));
        Play("click Back");
        EnterLevel();
        Assert.False(Shown("SteeringWheel"));
        Assert.False(Shown("ArrowButtons"));
        Play("click Pause", "click Settings", "click Arrows", "click Resume");
        Assert.True(Shown("ArrowButtons"));
        Assert.False(Shown("SteeringWheel"));
    }

    [Fact]
    public void Job15_CamSelect_CyclesAndWraps_CamerasFollowTheCar()
    {
        EnterLevel();
        Assert.Equal("FollowCam", Get<UILabel>("CamSelect").text);
        Play("click CamSelect");
        Assert.Equal("HighCam", Get<UILabel>("CamSelect").text);
        Assert.Equal(1, PlayerPrefs.GetInt("CMD"));
        Assert.False(Shown("FollowCam"));
        Play("click CamSelect", "click CamSelect");
        Assert.Equal("FollowCam", Get<UILabel>("CamSelect").text);
        Assert.Equal(0, PlayerPrefs.GetInt("CMD"));

        var car = Obj("Car").transform;
        car.position = new Vector3(4, 0, 10);
        Play("wait 0.1");
        Assert.Equal("(4, 3, 4)", Obj("FollowCam").transform.position.ToString());
        Assert.Same(car, CamSystem.Instance.touchCam.Target);
        Assert.Same(car, CamSystem.Instance.cams[1].GetComponent<CameraFollow>().target);
    }

    [Fact]
    public void Job16_CarColor_ButtonsTinted_ClickPaintsTheCar()
    {
        Play("click Customize");
        var colors = CarColor.Instance.colors;
        Assert.Equal(colors[2], Get<UISprite>("Color2").color);
        Play("click Color2", "click Back");
        EnterLevel();
        Assert.Equal(colors[2], Get<MeshRenderer>("Car").material.color);
    }

    [Fact]
    public void Job17_SteeringWheel_TurnsClampedAt360_SpringsBack()
    {
        PlayerPrefs.SetInt("WSIZE", 3);
        EnterLevel();
        Assert.Equal(300, Get<UISprite>("WheelTexture").width);
        var center = Get<Camera>("UICamera").WorldToScreenPoint(Obj("WheelCollider").transform.position);
        void Drag(int degrees)
        {
            for (int i = 0; i <= Math.Abs(degrees) / 10; i++)
            {
                double a = (90 + Math.Sign(degrees) * i * 10) * Math.PI / 180;
                Play(FormattableString.Invariant($"touch 0 Moved {center.x + 50 * Math.Cos(a):0.0} {center.y + 50 * Math.Sin(a):0.0}"));
            }
        }
        var wheel = SteeringWheel_V1.instance;
        Drag(600);
        Assert.Equal(-1, wheel.difAngle);
        Drag(-800);
        Assert.Equal(1, wheel.difAngle);
        Play("touch 0 Ended 0 0");
        Near(335f / 360, wheel.difAngle);
        Play("wait 0.5");
        Assert.Equal(0, wheel.difAngle);
        Assert.Equal("(0, 0, 0)", Obj("WheelTexture").transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void Job18_Barriers_SwingOnTimers_AutoBarrierStopsWhenHit()
    {
        EnterLevel();
        Play("wait 3.5");
        Near(75, Obj("Barrier").transform.rotation.eulerAngles.x);
        Near(51, Obj("Gate").transform.rotation.eulerAngles.x);
        Play("wait 4");
        Near(0, Obj("Barrier").transform.rotation.eulerAngles.x);
        Near(337, Obj("Gate").transform.rotation.eulerAngles.x);
        Play("hit Car Barrier", "wait 4");
        Near(0, Obj("Barrier").transform.rotation.eulerAngles.x);
        Assert.NotEqual(337, Obj("Gate").transform.rotation.eulerAngles.x, 1);
    }

    [Fact]
    public void Job19_MovingParts_BarRisesAndFalls_LiftOnce_RingCarriesCar()
    {
        EnterLevel();
        Play("wait 2.5");
        Assert.True(Get<DeepBar>("DeepBar").getStatus());
        Near(0.32f, Obj("DeepBar").transform.position.y);
        Play("wait 3");
        Assert.False(Get<DeepBar>("DeepBar").getStatus());
        Near(-0.44f, Obj("DeepBar").transform.position.y);

        Play("enter Car Lift", "wait 3.5");
        Near(5, Obj("Lift").transform.position.y);
        Play("leave Car Lift", "enter Car Lift");
        Near(5, Obj("Lift").transform.position.y);

        var car = Obj("Car").transform;
        Play("enter Car Ring", "wait 2");
        Assert.Same(Obj("Ring").transform, car.parent);
        Near(-80, car.position.x);
        Play("leave Car Ring");
        Assert.Null(car.parent);
    }

    [Fact]
    public void Job20_Mine_BlinksAndGoesOffOnce()
    {
        EnterLevel();
        Play("wait 1.1");
        Assert.Equal("MineBlink", Get<MeshRenderer>("MineBody").material.name);
        Play("enter Car Mine");
        Assert.True(Shown("Explosion"));
        Assert.False(Shown("MineBody"));
        Assert.False(Shown("HUD"));
        Play("wait 2");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void Job21_Traffic_NpcCountCopiesUnderTheGenerator()
    {
        EnterLevel();
        var npcs = Engine.Objects.Where(o => o.name == "NpcCar(Clone)").ToList();
        Assert.Equal(Get<NpcGenerater>("Traffic").NpcCount, npcs.Count);
        Assert.All(npcs, n => Assert.Same(Obj("Traffic").transform, n.transform.parent));
        Assert.All(npcs, n => Assert.InRange(n.transform.position.x, -50, 50));
    }

    [Fact]
    public void Job22_GooglePlay_LoginReportAndUnlockToMatch()
    {
        Play("click Login");
        Assert.Equal(Environment.UserName, Get<UILabel>("UserName").text);
        Assert.False(Shown("Login"));
        PlayerPrefs.SetInt("Lv_50", 1);
        Play("click Start", "click Level050", "wait 0.1", "click Pause", "click Menu", "wait 0.1");
        Assert.Equal("%25", Get<UILabel>("Achievement").text);
        Assert.Equal(50, PlayerPrefs.GetInt("MaxLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Lv_30"));
    }

    [Fact]
    public void Job22_AfterOneSignIn_MainMenuSignsInAfter2s()
    {
        PlayerPrefs.SetInt("GPS", 1);
        EnterLevel();
        Play("click Pause", "click Menu", "wait 1.5");
        Assert.True(Shown("Login"));
        Play("wait 1");
        Assert.True(Shown("OnLoginPanel"));
    }

    [Fact]
    public void Job23_AdsAndFacebook_InitialisedAtStart()
    {
        Assert.Equal("YOUR_ADMOB_APP_ID", GoogleMobileAds.Api.MobileAds.appId);
        Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
        Assert.True(Facebook.Unity.FB.IsInitialized);
    }

    [Fact]
    public void Job24_DisplaySettings_FrameRateResolutionDeviceLine()
    {
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal((960, 540), (Screen.width, Screen.height));
        Assert.StartsWith(SystemInfo.graphicsDeviceVersion + " / ", Get<UILabel>("DeviceInfo").text);
    }

    [Fact]
    public void Job25_FpsCounter_DrawnInChosenCornerSizeAndColour()
    {
        EnterLevel();
        Play("wait 1.1");
        Assert.Equal("box \"50\" at (x:5, y:5, width:12, height:12) font 10 Bold RGBA(1, 0.92, 0.02, 1) MiddleLeft", Engine.Drawn.Single());
        var manager = XFrameEffect.XFrameManager.instance;
        manager.fpsLocation = XFrameEffect.XFRAME_FPS_LOCATION.BottomRightCorner;
        manager.fpsColor = new Color(1, 0, 0);
        Play("wait 0.02");
        Assert.Equal("box \"50\" at (x:943, y:523, width:12, height:12) font 10 Bold RGBA(1, 0, 0, 1) MiddleRight", Engine.Drawn.Single());
    }

    [Fact]
    public void Job26_ViewportCamera_FollowsAnchors_OffWhileHidden()
    {
        EnterLevel();
        var camera = Get<Camera>("MinimapCamera");
        Assert.True(camera.enabled);
        Assert.Equal("(x:0.78, y:0.65, width:0.2, height:0.3)", camera.rect.ToString());
        Near(0.3f, camera.orthographicSize);
        Play("hit Car Wall");
        Assert.False(camera.enabled);
    }

    [Fact]
    public void Job27_EventHub_ReachesSubscribers_HarmlessWithNone()
    {
        GameSystem.Instance.Trigger_OnPause();
        GameSystem.Instance.Trigger_OnContunie();
        GameSystem.Instance.Trigger_Music_Off();
        Assert.False(Shown("Music"));
        GameSystem.Instance.Trigger_Music_On();
        Assert.True(Shown("Music"));
        EnterLevel();
        GameSystem.Instance.Trigger_OnPause();
        Play("enter Car Finish", "wait 1");
        Assert.False(Shown("LevelCompleted"));
        GameSystem.Instance.Trigger_OnContunie();
        Play("enter Car Finish", "wait 1");
        Assert.True(Shown("LevelCompleted"));
    }
}
