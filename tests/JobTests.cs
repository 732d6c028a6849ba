/*
 * Each test loads a scene through the shared base, whose constructor clears saved progress, held
 * keys and the input axes, resets the time scale and starts recording every log message as "Type:
 * message". The test then drives the scripts with single engine steps and timed runs and checks
 * the active scene, saved values, UI objects and logged lines. Timings are often checked in pairs,
 * just before and just after a threshold, so a test pins when a change happens and not only that
 * it happens. Objects that no scene holds, such as quizzes, puzzles and NPCs, are built with the
 * base helpers after loading, and an engine step follows before they are used.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>One test for each job of the scripts, run as the engine runs them.</summary>
public class JobTests : Game
{
    [Fact]
    public void SplashWorks()
    {
        Load("Splash");
        // Running 2.9 seconds and then 0.2 more places the switch to the main menu between 2.9 and
        // 3.1 seconds after the splash loads.
        Engine.Run(2.9f);
        Assert.Equal("Splash", Engine.ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        // The splash also sets the screen to never sleep.
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void MainMenuWorks()
    {
        Load("MainMenu");
        // Ad and store calls are seen only as log lines here, so the banner request counts as done
        // once its line appears in the collected logs.
        Assert.Contains("Log: Ads: show top banner", Logs);
        Click("MoreGames");
        Click("RateUs");
        // Both the more-games and the rate buttons open a store page, so exactly two matching log
        // lines are expected.
        Assert.Equal(2, Logs.Count(l => l.StartsWith("Log: OpenURL https://play.google.com/store/apps/")));
        Click("Play");
        // Play shows the loading panel at once, and the move to Modes falls between 0.9 and 1.1
        // seconds later.
        Assert.True(Obj("LoadingPanel").activeSelf);
        Engine.Run(0.9f);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal("Modes", Engine.ActiveScene);
    }

    [Fact]
    public void ActivitySelectionWorks()
    {
        // In the two cases checked here, an UnlockActivity of 1 makes buttons 0 and 1 interactable
        // and leaves 2 closed, and an UnlockActivity of 3 opens all three.
        PlayerPrefs.SetInt("UnlockActivity", 1);
        Load("ActivitySelection");
        Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(i => Obj("Activity" + i).GetComponent<Button>().interactable));
        Click("Back");
        Engine.Run(1.1f);
        Assert.Equal("Modes", Engine.ActiveScene);
        // The scene is loaded again because Back has already left it.
        Load("ActivitySelection");
        Click("Activity1");
        Engine.Run(1.1f);
        Assert.Equal("GamePlay", Engine.ActiveScene);
        // The picked index is saved under Activity, the key the game scene reads to choose its
        // activity.
        Assert.Equal(1, PlayerPrefs.GetInt("Activity"));
        PlayerPrefs.SetInt("UnlockActivity", 3);
        Load("ActivitySelection");
        Assert.All(new[] { 0, 1, 2 }, i => Assert.True(Obj("Activity" + i).GetComponent<Button>().interactable));
    }

    [Fact]
    public void GamePlayStartWorks()
    {
        PlayerPrefs.SetInt("Activity", 1);
        PlayerPrefs.SetInt("Cash", 50);
        // Time scale starts at zero so the later check shows that loading the game scene puts it
        // back to 1.
        Time.timeScale = 0;
        Load("GamePlay");
        Assert.Same(Obj("Activity1").GetComponent<Activity>(), ActivityManager.Instance.currentActivity);
        // Only the chosen activity's object is active, and the manager's current activity is that
        // same component.
        Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => Obj("Activity" + i).activeSelf));
        // Every cash text shows the saved 50 with a dollar sign.
        Assert.All(SaveManager.Instance.Cashtxt, t => Assert.Equal("$50", t.text));
        Assert.True(Obj("Player").activeSelf && Obj("Main Camera").activeSelf && !Obj("CutsceneCamera").activeSelf);
        Assert.Equal(1, Time.timeScale);
        // The analytics screen name carries the same number as the chosen activity here.
        Assert.Contains("Log: Analytics: screen Started Level # 1", Logs);
    }

    [Fact]
    public void ActivityWorks()
    {
        Load("GamePlay");
        Activity activity = ActivityManager.Instance.currentActivity;
        int failed = 0;
        activity.OnFailed.AddListener(() => failed++);
        // With no saved Activity, the default activity starts its clock at 7:00 AM and its light
        // at intensity 1.2.
        Assert.Equal("7:00 AM", UIManager.Instance.TimerTxt.text);
        Assert.Equal(1.2f, TimeManager.Instance.MainLight.intensity);
        // The action button appears between 0.9 and 1.1 seconds after the scene loads.
        Engine.Run(0.9f);
        Assert.False(Obj("ActionButton").activeSelf);
        Engine.Run(0.2f);
        Assert.True(Obj("ActionButton").activeSelf);

        // After ActivityComplete(2), the complete panel opens between 1.9 and 2.1 seconds later;
        // starting from zero cash, $100 is shown and 100 saved, and UnlockActivity becomes 1.
        activity.ActivityComplete(2);
        Engine.Run(1.9f);
        Assert.False(UIManager.Instance.ActivityCompletePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(UIManager.Instance.ActivityCompletePanel.activeSelf);
        Assert.Equal("$100", UIManager.Instance.ActivityCompleteCashTxt.text);
        Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockActivity"));
        // ActivityFailed raises OnFailed exactly once.
        activity.ActivityFailed();
        Assert.Equal(1, failed);
    }

    [Fact]
    public void ProgressWorks()
    {
        Load("GamePlay");
        // Pause sets the time scale to 0 and Resume sets it back to 1.
        Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Click("Resume");
        Assert.Equal(1, Time.timeScale);
        // Online, Skip plays a rewarded video, reported as a log line, and opens the complete
        // panel right away; the offline case is a rule test.
        Click("Skip");
        Assert.True(UIManager.Instance.ActivityCompletePanel.activeSelf);
        Assert.Contains("Log: Ads: rewarded video shown", Logs);
        // Next saves the following index on the next step, but Activity1 becomes the current
        // activity only after about a second.
        Click("Next");
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("Activity"));
        Engine.Run(1.1f);
        Assert.Equal("Activity1", ActivityManager.Instance.currentActivity.name);
        // NexActivityUnlock(2) stores 2 as the saved activity.
        ActivityManager.Instance.NexActivityUnlock(2);
        Assert.Equal(2, PlayerPrefs.GetInt("Activity"));
        // The panel is reopened by hand so that its Home button can be clicked.
        UIManager.Instance.ActivityCompletePanel.SetActive(true);
        Click("Home");
        Engine.Run(1.1f);
        Assert.Equal("MainMenu", Engine.ActiveScene);
    }

    [Fact]
    public void CashWorks()
    {
        PlayerPrefs.SetInt("Cash", 50);
        Load("GamePlay");
        // Assigning 30 to Cash adds to the saved 50 instead of replacing it: 50 + 30 = 80, both
        // saved and shown on every cash text.
        SaveManager.Instance.Cash = 30;
        Assert.Equal(80, PlayerPrefs.GetInt("Cash"));
        Assert.All(SaveManager.Instance.Cashtxt, t => Assert.Equal("$80", t.text));
    }

    [Fact]
    public void QuizWorks()
    {
        Load("GamePlay");
        // Three questions, all true, so answering true is right on each.
        QuestionManager quiz = Quiz(true, true, true);
        string first = Obj("Question").GetComponent<TextMeshProUGUI>().text;
        // The second tap on the same question does not count again: the final score below is 20,
        // two right answers of three at ten each, not 30.
        quiz.UserSelectTrue();
        quiz.UserSelectTrue();
        // The next question appears between 3.9 and 4.1 seconds after the answer.
        Engine.Run(3.9f, 0.1f);
        Assert.Equal(first, Obj("Question").GetComponent<TextMeshProUGUI>().text);
        Engine.Run(0.2f, 0.1f);
        Assert.NotEqual(first, Obj("Question").GetComponent<TextMeshProUGUI>().text);
        Answer(quiz, quiz.questions, true);
        Assert.False(quiz.quizCompletePanel.activeSelf);
        // The third answer, given wrong, finishes the three-question quiz and opens the complete
        // panel.
        Answer(quiz, quiz.questions, false);
        Assert.True(quiz.quizCompletePanel.activeSelf);
        // With two right of three, both the last image and image 3 are active.
        Assert.True(quiz.AssesmentImages[4].activeSelf);
        Assert.Equal("20", quiz.UserScoreText.text);
        Assert.True(quiz.AssesmentImages[3].activeSelf);
    }

    [Fact]
    public void PuzzleWorks()
    {
        Load("GamePlay");
        PuzzleManager puzzle = Puzzle(2);
        int completed = 0;
        puzzle.OnComplete.AddListener(() => completed++);
        // The test reads which picture StartPuzzle shows instead of assuming one, and checks that
        // the other is hidden and the preview holds the shown picture's sprite.
        puzzle.StartPuzzle();
        int p = Obj("Picture0").activeSelf ? 0 : 1;
        Assert.False(Obj("Picture" + (1 - p)).activeSelf);
        Assert.Same(puzzle.PreviewSprite[p], puzzle.ViewImage.sprite);

        // A piece over a zone that is not its own turns the glow red, stays draggable and goes
        // back to its start at (100, 0, 0).
        Assert.Equal(Color.red, Drag("Piece" + p + "1", "Zone" + p + "0"));
        Assert.True(Obj("Piece" + p + "1").GetComponent<Dragger>().enabled);
        Assert.Equal(new Vector3(100, 0, 0), Obj("Piece" + p + "1").transform.position);
        // Over its own zone the glow is white, and the drop snaps the piece to the zone's position
        // and turns its dragger off.
        Assert.Equal(Color.white, Drag("Piece" + p + "0", "Zone" + p + "0"));
        Assert.False(Obj("Piece" + p + "0").GetComponent<Dragger>().enabled);
        Assert.Equal(Obj("Zone" + p + "0").transform.position, Obj("Piece" + p + "0").transform.position);
        // OnComplete fires only once both pieces of the picture are placed.
        Assert.Equal(0, completed);
        Drag("Piece" + p + "1", "Zone" + p + "1");
        Assert.Equal(1, completed);
    }

    [Fact]
    public void NpcActionsWorks()
    {
        Load("GamePlay");
        NPCStateManager npc = Scenes.Make("Npc", null, typeof(Animator), typeof(NPCStateManager)).GetComponent<NPCStateManager>();
        Transform[] spots = { Scenes.Make("Spot0").transform, Scenes.Make("Spot1").transform };
        spots[1].position = new Vector3(3, 0, 1);
        NPCActionTrigger trigger = Add<NPCActionTrigger>("NpcTrigger");
        // Actions and spots pair by index: Sit goes with spot 0 at the origin and Talk with spot 1
        // at (3, 0, 1).
        trigger.state = new NPCState { Actor = npc, actions = new[] { Actions.Sit, Actions.Talk }, ActionPosition = spots };
        Engine.Step();
        Animator animator = npc.GetComponent<Animator>();

        // Two triggers step through the list one entry each, so after the second the NPC stands at
        // spot 1 with ActionType set to Talk and Action true.
        trigger.TriggerAction();
        trigger.TriggerAction();
        Engine.Run(0.2f);
        Assert.Equal(spots[1].position, npc.transform.position);
        Assert.Equal((int)Actions.Talk, animator.GetInteger("ActionType"));
        Assert.True(animator.GetBool("Action"));
        // EndState clears the Action bool.
        trigger.EndState();
        Assert.False(animator.GetBool("Action"));
        // After the last entry, TriggerActionRepeat returns to the first: Sit at spot 0.
        trigger.TriggerActionRepeat();
        Engine.Run(0.2f);
        Assert.Equal(spots[0].position, npc.transform.position);
        Assert.Equal(Actions.Sit, npc.Action);
        Assert.Equal((int)Actions.Sit, animator.GetInteger("ActionType"));
    }

    [Fact]
    public void CutscenesWorks()
    {
        Load("GamePlay");
        // Both cutscene sets start inactive.
        Assert.All(new[] { "IntroSet", "EndingSet" }, a => Assert.False(Obj(a).activeSelf));
        TimelineManager timeline = TimelineManager.Instance;
        // isTimeLine(true) hides the player, main camera and controls, and shows the cutscene
        // camera and canvas.
        timeline.isTimeLine(true);
        Assert.True(!Obj("Player").activeSelf && !Obj("Main Camera").activeSelf && !Obj("Controls").activeSelf);
        Assert.True(Obj("CutsceneCamera").activeSelf && Obj("CutsceneCanvas").activeSelf);
        PlayableDirector director = timeline.playableDirector;
        // Custscens holds two assets: Intro and 0 select the first, 2 selects the second, and even
        // 5, past the two assets, selects the second.
        timeline.PlayFromTimelines(Cutscene.Intro);
        Assert.Same(timeline.Custscens[0], director.playableAsset);
        timeline.PlayFromTimelines((Cutscene)2);
        Assert.Same(timeline.Custscens[1], director.playableAsset);
        timeline.PlayFromTimelines(0);
        Assert.Same(timeline.Custscens[0], director.playableAsset);
        timeline.PlayFromTimelines(5);
        Assert.Same(timeline.Custscens[1], director.playableAsset);
        // The skip button jumps the director to time 19.
        Click("SkipCutscene");
        Assert.Equal(19, director.time);
    }

    [Fact]
    public void CameraWorks()
    {
        Load("GamePlay");
        CameraManager cameras = CameraManager.Instance;
        Transform target = Scenes.Make("Target").transform;
        target.position = new Vector3(0, 0, 10);
        // With the target at (0, 0, 10), focusing turns off the main camera, the wall protector
        // and the controls.
        cameras.FocusThis(true, target);
        Assert.False(cameras.MainCamera.enabled || cameras.WallProtector.enabled || UIManager.Instance.Controls.activeSelf);
        Engine.Run(3);
        // After three seconds the gameplay camera sits 2 units up and 2 short of the target, at
        // (0, 2, 8), pitched down 26.565 degrees.
        Assert.True((cameras.GamePlayCamera.transform.position - new Vector3(0, 2, 8)).magnitude < 0.01f);
        Assert.Equal(Quaternion.Euler(26.565f, 0, 0), cameras.GamePlayCamera.transform.rotation);
        // Focus(false) turns the main camera, wall protector and controls back on.
        cameras.Focus(false);
        Assert.True(cameras.MainCamera.enabled && cameras.WallProtector.enabled && UIManager.Instance.Controls.activeSelf);

        // The point lies at (0, 0, 1) locally but at (5, 0, -1) in the world, so the main camera
        // takes the world position and rotation.
        cameras.SetCameraRotationAndPosition(ChildPoint());
        Assert.Equal(new Vector3(5, 0, -1), cameras.MainCamera.transform.position);
        Assert.Equal(Quaternion.Euler(0, 180, 0), cameras.MainCamera.transform.rotation);
        cameras.SetMainCameraTarget(target);
        Assert.Same(target, cameras.MainCamera.target);
    }

    [Fact]
    public void DelayedEventWorks()
    {
        Load("GamePlay");
        DelayTriggerEvent delay = Add<DelayTriggerEvent>("Delay");
        delay.FocusPoint = Scenes.Make("Focus").transform;
        delay.foucsAuto = true;
        delay.TimerText = Add<TextMeshProUGUI>("Countdown");
        int fired = 0;
        delay.Events.AddListener(() => fired++);
        Engine.Step();
        // A 3-second countdown hides the controls at once; after one second the text shows 3 - 1 =
        // 2 and nothing has fired.
        delay.TriggerEvent(3);
        Assert.False(UIManager.Instance.Controls.activeSelf);
        Engine.Run(1);
        Assert.Equal("2", delay.TimerText.text);
        Assert.Equal(0, fired);
        // By 3.1 seconds the event has fired once, the countdown text is hidden and the controls
        // are back.
        Engine.Run(2.1f);
        Assert.Equal(1, fired);
        Assert.False(delay.TimerText.gameObject.activeSelf);
        Assert.True(UIManager.Instance.Controls.activeSelf);
    }

    [Fact]
    public void ActionButtonWorks()
    {
        Load("GamePlay");
        ButtonEventsAssign action = Obj("Activity0").GetComponent<ButtonEventsAssign>();
        List<string> order = new List<string>();
        action.OnButtonClick.AddListener(() => order.Add("click"));
        // The added conditional trigger becomes the action's ConditionalEvents.
        action.AddConditionalEvent(Add<ConditionalTriggerEvents>("Condition"));
        action.ConditionalEvents.OnTriggerEvent.AddListener(() => order.Add("condition"));
        Engine.Run(1.1f);
        // By 1.1 seconds the action button shows sprite 1 of the UI list.
        Assert.Same(UIManager.Instance.ActionButtonSprite[1], Obj("ActionButton").GetComponent<Image>().sprite);
        action.AssignEvents();
        // After AssignEvents, one click runs the action's own listener before the conditional
        // event.
        Click("ActionButton");
        Assert.Equal(new[] { "click", "condition" }, order);
        // Right after the click the complete panel is open and the action button hidden.
        Assert.True(UIManager.Instance.ActivityCompletePanel.activeSelf);
        Assert.False(Obj("ActionButton").activeSelf);
    }

    [Fact]
    public void WardrobeWorks()
    {
        Load("GamePlay");
        Material dress = Obj("Wardrobe").GetComponent<Wardrobe>().CharacterMaterials[0];
        Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // A click at the centre before selection mode is turned on leaves the texture unset.
        Input.PressMouseButton(centre);
        Engine.Step();
        Assert.Null(dress.mainTexture);
        WardrobeManager.Instance.WardrobeSelect(true);
        // In selection mode a click 400 pixels above the centre changes nothing, while the next
        // click at the centre applies the School Uniform texture.
        Input.PressMouseButton(centre + new Vector3(0, 400, 0));
        Engine.Step();
        Assert.Null(dress.mainTexture);
        Input.PressMouseButton(centre);
        Engine.Step();
        Assert.Equal("School Uniform", dress.mainTexture.name);
    }

    [Fact]
    public void WalkingWorks()
    {
        Load("GamePlay");
        Transform player = Obj("Player").transform;
        Animator animator = player.GetComponent<Animator>();
        // Horizontal at 1 for one second moves the player about 2 units along x, turns it to face
        // +x at 90 degrees, and sets Forward to 0.5.
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Engine.Run(1);
        Assert.True((player.position - new Vector3(2, 0, 0)).magnitude < 0.1f);
        Assert.Equal(Quaternion.Euler(0, 90, 0), player.rotation);
        Assert.Equal(0.5f, animator.GetFloat("Forward"));
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        // Holding Run with Vertical at 1 raises Forward to 1, and a held C key sets Crouch.
        CrossPlatformInputManager.SetButtonDown("Run");
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        Input.heldKeys.Add(KeyCode.C);
        Engine.Step();
        Assert.Equal(1f, animator.GetFloat("Forward"));
        Assert.True(animator.GetBool("Crouch"));
        Input.heldKeys.Clear();
        // Within 0.06 seconds of Jump the upward velocity is 8 and the Jump bool is set.
        CrossPlatformInputManager.SetButtonDown("Jump");
        Engine.Run(0.06f);
        Assert.Equal(8, player.GetComponent<Rigidbody>().velocity.y);
        Assert.True(animator.GetBool("Jump"));
        // With CanControl off the player stays in place and Forward drops to 0.
        player.GetComponent<PlayerInput>().CanControl = false;
        Vector3 stopped = player.position;
        Engine.Run(0.5f);
        Assert.Equal(stopped, player.position);
        Assert.Equal(0, animator.GetFloat("Forward"));
        // The splash scene has no main camera, so a player input built there logs a warning; the
        // first Warning is the log type added by the base.
        Load("Splash");
        Scenes.Make("Walker", null, typeof(Animator), typeof(Rigidbody), typeof(PlayerInput));
        Engine.Step();
        Assert.Contains(Logs, l => l.StartsWith("Warning: Warning: no main camera found."));
    }

    [Fact]
    public void RaceWorks()
    {
        Load("GamePlay");
        GameObject racer = Scenes.Make("Racer", null, typeof(Animator), typeof(Rigidbody), typeof(CapsuleCollider), typeof(PlayerControllerForRace));
        racer.tag = "Player";
        // The racer starts 5 units up, off the ground, and the hurdle stands 5 units ahead along
        // z.
        racer.transform.position = new Vector3(20, 5, 0);
        GameObject hurdle = Scenes.Make("Hurdle", null, typeof(Animator), typeof(MeshCollider), typeof(Hurdle));
        hurdle.transform.position = new Vector3(20, 0.5f, 5);
        PlayerControllerForRace race = racer.GetComponent<PlayerControllerForRace>();
        Animator animator = racer.GetComponent<Animator>();
        Engine.Step();
        race.StartRace();
        Assert.True(animator.GetBool("Run"));
        // A jump in the air leaves vertical velocity at 0.
        race.jump();
        Assert.Equal(0, racer.GetComponent<Rigidbody>().velocity.y);
        racer.transform.position = new Vector3(20, 0, 0);
        Engine.Step();
        // On the ground the same call gives vertical velocity 8 and sets Jump.
        race.jump();
        Assert.Equal(8, racer.GetComponent<Rigidbody>().velocity.y);
        Assert.True(animator.GetBool("Jump"));
        Engine.Step();
        // Moving the racer onto the hurdle makes the hurdle fall and the racer stumble, and clears
        // Jump.
        racer.transform.position = new Vector3(20, 0, 5);
        Engine.Step();
        Assert.True(hurdle.GetComponent<Animator>().GetBool("Fall"));
        Assert.True(animator.GetBool("Stumble"));
        Assert.False(animator.GetBool("Jump"));
    }

    [Fact]
    public void HelpAndControlsWorks()
    {
        Load("GamePlay");
        Strings help = Add<Strings>("Help");
        help.helpSentence = "Go!";
        // HelpSentence opens the info panel and types the sentence one letter at a time: G at
        // once, all three letters within 0.04 seconds.
        UIManager.Instance.HelpSentence(help);
        Assert.True(UIManager.Instance.infoPanel.activeSelf);
        Assert.Equal("G", UIManager.Instance.HelpTxt.text);
        Engine.Run(0.04f);
        Assert.Equal("Go!", UIManager.Instance.HelpTxt.text);
        // showInfo(false) sets Close and clears Open on the panel's animator.
        UIManager.Instance.showInfo(false);
        Animator info = UIManager.Instance.infoPanel.GetComponent<Animator>();
        Assert.True(!info.GetBool("Open") && info.GetBool("Close"));
        // Drive(true) swaps the player controls for the car controls.
        UIManager.Instance.Drive(true);
        Assert.True(!Obj("PlayerControls").activeSelf && Obj("CarControls").activeSelf);
    }

    [Fact]
    public void TimeOfDayWorks()
    {
        Load("GamePlay");
        TimeSettings evening = Obj("Activity2").GetComponent<Activity>().timesetting;
        // SetTime turns the sun to (130, 30, 0), copies colour, intensity and exposure from the
        // settings, and sets atmosphere thickness to 2.
        TimeManager.Instance.SetTime(evening);
        Light sun = TimeManager.Instance.MainLight;
        Assert.Equal(Quaternion.Euler(130, 30, 0), sun.transform.rotation);
        Assert.Equal(evening.LightColor, sun.color);
        Assert.Equal(evening.Lightintensity, sun.intensity);
        Assert.Equal(evening.Exposure, RenderSettings.skybox.GetFloat("_Exposure"));
        Assert.Equal(2f, RenderSettings.skybox.GetFloat("_AtmosphereThickness"));
    }

    [Fact]
    public void TrailWorks()
    {
        Load("GamePlay");
        Trail trail = Add<Trail>("Trail");
        SpriteRenderer[] sprites = Enumerable.Range(0, 3).Select(i => Add<SpriteRenderer>("Step" + i, trail.transform)).ToArray();
        trail.Alpha = new Color(1, 1, 1, 0);
        trail.MainColor = Color.green;
        trail.NextRound = 1;
        // After one step the first sprite takes the clear Alpha colour while the others stay
        // white.
        Engine.Step();
        Assert.Equal(new[] { trail.Alpha, Color.white, Color.white }, sprites.Select(s => s.color));
        // Half a second later the colours shift by one: the first becomes MainColor, the second
        // takes Alpha, the third is still white.
        Engine.Run(0.5f);
        Assert.Equal(new[] { Color.green, trail.Alpha, Color.white }, sprites.Select(s => s.color));
    }

    [Fact]
    public void FanWorks()
    {
        Load("GamePlay");
        Fan fan = Add<Fan>("Fan");
        // With y set and speed 90, one second turns the fan 90 degrees about y.
        fan.y = true;
        fan.speed = 90;
        Engine.Run(1);
        Assert.Equal(Quaternion.Euler(0, 90, 0), fan.transform.rotation);
        // Change_Rotation reverses the turn, so another second brings the fan back to no rotation.
        fan.Change_Rotation();
        Engine.Run(1);
        Assert.Equal(Quaternion.identity, fan.transform.rotation);
    }

    [Fact]
    public void SoundWorks()
    {
        Load("GamePlay");
        AudioManager audio = Obj("AudioManager").GetComponent<AudioManager>();
        // Each call sets the clip on the shared source and plays it, and the play log lines keep
        // the order Win then Click.
        audio.activityWin();
        Assert.Same(audio.win, audio.aud_Source.clip);
        audio.buttonClick();
        Assert.Same(audio.buttonclick, audio.aud_Source.clip);
        Assert.Equal(new[] { "Log: AudioSource AudioManager plays Win", "Log: AudioSource AudioManager plays Click" }, Logs.Where(l => l.Contains("AudioSource")));
    }

    [Fact]
    public void SceneEventsWorks()
    {
        Load("GamePlay");
        EventTriggers events = Add<EventTriggers>("Events");
        int enabled = 0, started = 0;
        events.OnEnableEvent.AddListener(() => enabled++);
        events.OnStartEvent.AddListener(() => started++);
        Engine.Step();
        // Turning the object off and on raises OnEnableEvent again, two in all, while OnStartEvent
        // stays at one.
        events.gameObject.SetActive(false);
        events.gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal(2, enabled);
        Assert.Equal(1, started);
    }

    [Fact]
    public void EditorHelpersWorks()
    {
        Load("GamePlay");
        GameObject house = Scenes.Make("House");
        MeshRenderer wall = Add<MeshRenderer>("Wall", house.transform);
        MeshRenderer door = Add<MeshRenderer>("Door", house.transform);
        door.gameObject.AddComponent<CapsuleCollider>();
        // GanerateColliders adds a MeshCollider only to the child without a collider, then removes
        // its own component.
        house.AddComponent<GenerateColliders>().GanerateColliders();
        Assert.NotNull(wall.GetComponent<MeshCollider>());
        Assert.Null(door.GetComponent<MeshCollider>());
        Assert.Null(house.GetComponent<GenerateColliders>());
        // RemoveColliders strips every collider under the house, the door's capsule included.
        house.AddComponent<GenerateColliders>().RemoveColliders();
        Assert.Empty(house.GetComponentsInChildren<Collider>());
        ShadowSetting shadows = house.AddComponent<ShadowSetting>();
        shadows.shadowCasting = ShadowCastingMode.Off;
        // SetSettings applies the casting mode and turns off shadow receiving on each child
        // renderer, then removes its own component.
        shadows.SetSettings();
        Assert.All(new[] { wall, door }, m => Assert.True(m.shadowCastingMode == ShadowCastingMode.Off && !m.receiveShadows));
        Assert.Null(house.GetComponent<ShadowSetting>());
    }

    [Fact]
    public void WaypointsWorks()
    {
        Load("GamePlay");
        WayPointGenerator path = Add<WayPointGenerator>("Path");
        path.waypoints = Enumerable.Range(0, 3).Select(i => Scenes.Make("Waypoint" + i).transform).ToList();
        WayPointsForPlayer walk = Obj("Player").AddComponent<WayPointsForPlayer>();
        // The player follows waypoint 1, moved to (0, 0, 2), then waypoint 0 at the origin, at
        // speed 2.
        walk.followPoints = new[] { path.waypoints[1], path.waypoints[0] };
        walk.followPoints[0].position = new Vector3(0, 0, 2);
        walk.speed = 2;
        // Logs are cleared so that the gizmo counts cover only this step: three spheres and three
        // lines for three waypoints.
        Logs.Clear();
        Engine.Step();
        Assert.Equal(3, Logs.Count(l => l.StartsWith("Log: Gizmos sphere")));
        Assert.Equal(3, Logs.Count(l => l.StartsWith("Log: Gizmos line")));
        // The player reaches (0, 0, 2) within 0.98 seconds, and the index moves to 1 only on the
        // following step.
        Engine.Run(0.98f);
        Assert.Equal(new Vector3(0, 0, 2), Obj("Player").transform.position);
        Engine.Step();
        Assert.Equal(1, walk.current);
        // Another second brings it back to the origin, and the index returns to 0.
        Engine.Run(1);
        Assert.Equal(Vector3.zero, Obj("Player").transform.position);
        Engine.Step();
        Assert.Equal(0, walk.current);
    }

    [Fact]
    public void PlayerHelpersWorks()
    {
        Load("GamePlay");
        GameManager game = GameManager.Instance;
        Transform spot = ChildPoint();
        // The player takes the point's world pose, (5, 0, -1) turned 180 degrees.
        game.SetPlayerRotationAndPosition(spot);
        Assert.Equal(new Vector3(5, 0, -1), Obj("Player").transform.position);
        Assert.Equal(Quaternion.Euler(0, 180, 0), Obj("Player").transform.rotation);
        // GravityChanger(false) turns off the player's gravity and its capsule collider.
        game.GravityChanger(false);
        Assert.False(Obj("Player").GetComponent<Rigidbody>().useGravity || Obj("Player").GetComponent<CapsuleCollider>().enabled);
        // UnParent detaches the point and keeps its world position.
        game.UnParent(spot);
        Assert.Null(spot.parent);
        Assert.Equal(new Vector3(5, 0, -1), spot.position);
    }
}
