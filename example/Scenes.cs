/*
 * Builds every scene's objects in code and wires their fields and events, so Engine can load a
 * scene by name. Register puts one builder per scene into Engine.Scenes, each wrapped by Add so
 * Objects is emptied first and then filled with that scene's objects alone. Make is the single
 * creation path, and Ui, Hidden, Button and LoadingPanel build on it. Menu serves both menu
 * scenes, while GamePlay links the managers, the activities' event chain, the cutscenes, the
 * lighting and the wardrobe.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

/// <summary>
/// What the scene files hold: each builder makes a scene's objects and sets their fields and events
/// as the inspector would. Objects keeps the loaded scene's objects by name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Drives both the activity buttons and the GamePlay activities. The times array in GamePlay
    /// has three entries, so a larger count would index past it.
    /// </summary>
    public const int ActivityCount = 3;
    /// <summary>
    /// Used both as the closet's layer and as the bit of WardrobeMask, 1 &lt;&lt; 8 = 256, so the
    /// two stay in step.
    /// </summary>
    public const int WardrobeLayer = 8;
    /// <summary>
    /// A later object with the same name replaces the earlier entry, so a lookup gives the last one
    /// made under that name.
    /// </summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    public static void Register()
    {
        Add("Splash", () => Make("Splash", null, typeof(splash)));
        Add("MainMenu", () => Menu("Modes", true));
        Add("Modes", () => Menu("ActivitySelection", false));
        Add("ActivitySelection", ActivitySelection);
        Add("GamePlay", GamePlay);
    }

    /// <summary>
    /// Objects is cleared inside the registered action rather than at Register, so each load starts
    /// from an empty map and Program cannot reach an object of the scene before.
    /// </summary>
    static void Add(string scene, System.Action build)
    {
        Engine.Scenes[scene] = () =>
        {
            Objects.Clear();
            build();
        };
    }

    public static GameObject Make(string name, Transform parent = null, params System.Type[] components)
    {
        GameObject go = new GameObject(name, components);
        // Local position and rotation are zeroed after parenting, so a child starts at its
        // parent's origin; callers set the world position afterwards, as Ground and Wardrobe do.
        go.transform.SetParent(parent);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        Objects[name] = go;
        return go;
    }

    static T Ui<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// Engine.Step wakes only objects that are active in the hierarchy, so scripts on a hidden
    /// object get no Awake or OnEnable until it is shown.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static Button Button(string name, Transform parent, UnityAction click)
    {
        Button button = Make(name, parent, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }

    /// <summary>
    /// The out parameters write straight into the owning script's fields. The panel starts hidden
    /// and the bar starts empty at fillAmount 0.
    /// </summary>
    static void LoadingPanel(Transform canvas, out GameObject panel, out Image bar)
    {
        panel = Hidden(Make("LoadingPanel", canvas, typeof(RectTransform), typeof(Image)));
        bar = Ui<Image>("LoadingBar", panel.transform);
        bar.fillAmount = 0;
    }

    /// <summary>
    /// next is the scene that Play asks levelLoadSelection for. The lambda keeps it, so each menu
    /// scene's Play goes to its own target.
    /// </summary>
    static void Menu(string next, bool store)
    {
        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        MainMenu menu = Make("MainMenu", canvas, typeof(MainMenu)).GetComponent<MainMenu>();
        LoadingPanel(canvas, out menu.loadingPanel, out menu.loadingBar);
        Button("Play", canvas, () => menu.levelLoadSelection(next));
        if (store)
        {
            Button("MoreGames", canvas, menu.moreGames);
            Button("RateUs", canvas, menu.rateUs);
        }
    }

    static void ActivitySelection()
    {
        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        ActivitySelection selection = Make("ActivitySelection", canvas, typeof(ActivitySelection)).GetComponent<ActivitySelection>();
        selection.ActivityParent = Make("ActivityButtons", canvas, typeof(RectTransform)).transform;
        for (int i = 0; i < ActivityCount; i++)
        {
            // A copy is needed on each pass, because otherwise the lambdas would share the loop
            // variable and all call selectLevel(3) once the loop ends.
            int index = i;
            // Each button starts non-interactable, and Program.Press refuses such a button, so
            // Activity0 can be pressed only after some script turns it on.
            Button("Activity" + i, selection.ActivityParent, () => selection.selectLevel(index)).interactable = false;
        }
        Button("Back", canvas, selection.backButton);
        LoadingPanel(canvas, out selection.loadingPanel, out selection.loadingBar);
    }

    static void GamePlay()
    {
        Make("EventSystem", null, typeof(EventSystem));
        // Show in Program reads _Exposure from this material, which gives 0 until some script sets
        // it.
        RenderSettings.skybox = new Material { name = "Skybox" };
        GameObject ground = Make("Ground", null, typeof(MeshCollider));
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.transform.localScale = new Vector3(100, 1, 100);

        GameObject player = Make("Player", null, typeof(Animator), typeof(Rigidbody), typeof(CapsuleCollider), typeof(PlayerInput));
        player.tag = "Player";
        player.transform.localScale = new Vector3(0.5f, 2, 0.5f);
        GameManager game = Make("GameManager", null, typeof(GameManager)).GetComponent<GameManager>();
        game.Player = player.GetComponent<Animator>();

        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(OrbitCamera), typeof(ProtectCameraFromWallClip));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 2, -6);
        CameraManager cameras = Make("CameraManager", null, typeof(CameraManager)).GetComponent<CameraManager>();
        cameras.MainCamera = camera.GetComponent<OrbitCamera>();
        cameras.WallProtector = camera.GetComponent<ProtectCameraFromWallClip>();
        cameras.GamePlayCamera = camera.GetComponent<Camera>();
        cameras.FollowOffset = new Vector3(0, 2, -3);
        cameras.LookAtOffset = Vector3.up;

        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        UIManager ui = Make("UIManager", null, typeof(UIManager)).GetComponent<UIManager>();
        ui.Controls = Make("Controls", canvas, typeof(RectTransform));
        ui.PlayerControls = new[] { Make("PlayerControls", ui.Controls.transform, typeof(RectTransform)) };
        ui.CarControls = new[] { Hidden(Make("CarControls", ui.Controls.transform, typeof(RectTransform))) };
        Button("Skip", ui.Controls.transform, game.skip);
        Button("Pause", ui.Controls.transform, game.OnPause);
        Button("Resume", ui.Controls.transform, game.OnResume);
        ui.TimerTxt = Ui<TextMeshProUGUI>("TimerText", canvas);
        // Next and Home sit under this hidden panel, so Press fails on them until something shows
        // the panel.
        ui.ActivityCompletePanel = Hidden(Make("ActivityCompletePanel", canvas, typeof(RectTransform), typeof(Image)));
        ui.ActivityCompleteCashTxt = Ui<TextMeshProUGUI>("CompleteCashText", ui.ActivityCompletePanel.transform);
        Button("Next", ui.ActivityCompletePanel.transform, game.next);
        Button("Home", ui.ActivityCompletePanel.transform, game.mainMenu);
        ui.infoPanel = Hidden(Make("InfoPanel", canvas, typeof(RectTransform), typeof(Image), typeof(Animator)));
        ui.HelpTxt = Ui<TextMeshProUGUI>("HelpText", ui.infoPanel.transform);
        LoadingPanel(canvas, out ui.loadingPanel, out ui.loadingBar);
        // The order must follow ButtonSpriteType: Default is index 0 and Interact is index 1.
        ui.ActionButtonSprite = new[] { new Sprite { name = "Default" }, new Sprite { name = "Interact" } };
        // One hidden action button is shared by every activity; each ButtonEventsAssign below gets
        // it.
        Button actionButton = Button("ActionButton", canvas, null);
        actionButton.gameObject.SetActive(false);

        SaveManager save = Make("SaveManager", null, typeof(SaveManager)).GetComponent<SaveManager>();
        save.Cashtxt = new[] { Ui<TextMeshProUGUI>("CashText", canvas), Ui<TextMeshProUGUI>("PanelCashText", ui.ActivityCompletePanel.transform) };
        Make("DialogueManager", null, typeof(DialogueManager));
        AudioManager audio = Make("AudioManager", null, typeof(AudioManager), typeof(AudioSource)).GetComponent<AudioManager>();
        audio.aud_Source = audio.GetComponent<AudioSource>();
        audio.win = new AudioClip { name = "Win" };
        audio.buttonclick = new AudioClip { name = "Click" };

        ActivityManager activities = Make("ActivityManager", null, typeof(ActivityManager)).GetComponent<ActivityManager>();
        activities.Activities = Make("Activities", activities.transform);
        // Holds one time label per activity, indexed by i, so its length must match ActivityCount.
        string[] times = { "7:00 AM", "1:00 PM", "8:00 PM" };
        for (int i = 0; i < ActivityCount; i++)
        {
            GameObject go = Make("Activity" + i, activities.Activities.transform, typeof(Activity), typeof(ButtonEventsAssign));
            Activity activity = go.GetComponent<Activity>();
            activity.Time = times[i];
            activity.Cash = 100 * (i + 1);
            activity.OnInitDelayTimer = 1;
            activity.timesetting = ScriptableObject.CreateInstance<TimeSettings>();
            // Activity 0 gets sun angle 10, exposure 1.3, thickness 1 and intensity 1.2, and
            // activity 2 gets 130, 0.5, 2 and 0.4. The green of the light colour falls from 0.95
            // to 0.55, and at i = 3 the intensity would reach 0.
            activity.timesetting.SunAngle = new Vector3(10 + 60 * i, 30, 0);
            activity.timesetting.Exposure = 1.3f - 0.4f * i;
            activity.timesetting.AtmosphereThicness = 1 + 0.5f * i;
            activity.timesetting.Lightintensity = 1.2f - 0.4f * i;
            activity.timesetting.LightColor = new Color(1, 0.95f - 0.2f * i, 0.8f, 1);
            ButtonEventsAssign action = go.GetComponent<ButtonEventsAssign>();
            action.Button = actionButton;
            action.Sprite = ButtonSpriteType.Interact;
            // The chain for each activity: OnInit calls AssignEvents, the action button's
            // OnButtonClick calls ActivityComplete, and OnComplete calls both NexActivityUnlock
            // and activityWin.
            activity.OnInit.AddListener(action.AssignEvents);
            action.OnButtonClick.AddListener(activity.ActivityComplete);
            activity.OnComplete.AddListener(activities.NexActivityUnlock);
            activity.OnComplete.AddListener(audio.activityWin);
        }

        TimelineManager timeline = Make("TimelineManager", null, typeof(TimelineManager), typeof(PlayableDirector)).GetComponent<TimelineManager>();
        timeline.CutsceneCamera = Make("CutsceneCamera", null, typeof(Camera)).GetComponent<Camera>();
        timeline.Fade = Ui<CanvasGroup>("Fade", canvas);
        timeline.SkipButton = Button("SkipCutscene", canvas, null);
        timeline.playableDirector = timeline.GetComponent<PlayableDirector>();
        // The list order must follow the Cutscene enum, Intro then Ending, with fixed durations of
        // 12 and 20 seconds.
        timeline.Custscens = new List<TimelineAsset> { Timeline("Intro", 12), Timeline("Ending", 20) };
        timeline.AllCutscenesAssets = Make("CutsceneAssets");
        Make("IntroSet", timeline.AllCutscenesAssets.transform);
        Make("EndingSet", timeline.AllCutscenesAssets.transform);
        timeline.CutscenesShowObject = new[] { Make("CutsceneCanvas", canvas, typeof(RectTransform)) };
        timeline.CutscenesHideObjects = new[] { ui.Controls };

        TimeManager time = Make("TimeManager", null, typeof(TimeManager)).GetComponent<TimeManager>();
        time.MainLight = Make("Sun", null, typeof(Light)).GetComponent<Light>();
        Make("TapManager", null, typeof(TapManager));
        WardrobeManager wardrobes = Make("WardrobeManager", null, typeof(WardrobeManager)).GetComponent<WardrobeManager>();
        wardrobes.WardrobeMask = 1 << WardrobeLayer;
        // The closet stands 4 units ahead on z and is 2 by 2 by 1 in size, on the layer that the
        // mask selects.
        GameObject closet = Make("Wardrobe", null, typeof(MeshCollider), typeof(Wardrobe));
        closet.layer = WardrobeLayer;
        closet.transform.position = new Vector3(0, 1, 4);
        closet.transform.localScale = new Vector3(2, 2, 1);
        closet.GetComponent<Wardrobe>().CharacterMaterials = new[] { new Material { name = "Dress" } };
        closet.GetComponent<Wardrobe>().CharactersTextures = new[] { new Texture { name = "School Uniform" } };
    }

    static TimelineAsset Timeline(string name, double seconds)
    {
        TimelineAsset asset = ScriptableObject.CreateInstance<TimelineAsset>();
        asset.name = name;
        asset.fixedDuration = seconds;
        return asset;
    }
}
