using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shared set-up: a fresh device and saved progress for each test, the start's scenes, and the
/// objects a test adds to a loaded scene for the scripts that no start scene holds.
/// </summary>
public abstract class Game : IDisposable
{
    protected readonly List<string> Logs = new List<string>();

    protected Game()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.WindowsEditor;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Input.heldKeys.Clear();
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        CrossPlatformInputManager.SetButtonUp("Run");
        Application.logMessageReceived += Log;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Log;
    }

    void Log(string message, string stack, LogType type)
    {
        Logs.Add(type + ": " + message);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    protected static GameObject Obj(string name)
    {
        return Scenes.Objects[name];
    }

    protected static void Click(string button)
    {
        Obj(button).GetComponent<Button>().onClick.Invoke();
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Scenes.Make(name, parent, typeof(T)).GetComponent<T>();
    }

    protected static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>A point one unit in front of a parent at (5, 0, 0) that faces back: in the world at (5, 0, -1), turned 180.</summary>
    protected static Transform ChildPoint()
    {
        Transform parent = Scenes.Make("Seat").transform;
        Transform point = Scenes.Make("Spot", parent).transform;
        parent.SetPositionAndRotation(new Vector3(5, 0, 0), Quaternion.Euler(0, 180, 0));
        point.localPosition = new Vector3(0, 0, 1);
        return point;
    }

    /// <summary>A quiz as an activity holds it, with five assessment images and the given answers.</summary>
    protected static QuestionManager Quiz(params bool[] answers)
    {
        QuestionManager quiz = Add<QuestionManager>("Quiz");
        quiz.questions = Array.ConvertAll(answers, a => new Questions { que = "Question " + Guid.NewGuid(), isTrue = a });
        quiz.UserScoreText = Add<TextMeshProUGUI>("Score", quiz.transform);
        quiz.quizCompletePanel = Scenes.Make("QuizComplete", quiz.transform);
        quiz.quizCompletePanel.SetActive(false);
        quiz.AssesmentImages = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            quiz.AssesmentImages[i] = Scenes.Make("Grade" + i, quiz.transform);
            quiz.AssesmentImages[i].SetActive(false);
        }
        Set(quiz, "quizAnimator", Add<Animator>("QuizAnimator", quiz.transform));
        Set(quiz, "resultAnimator", Add<Animator>("ResultAnimator", quiz.transform));
        Set(quiz, "queText", Add<TextMeshProUGUI>("Question", quiz.transform));
        Engine.Step();
        return quiz;
    }

    /// <summary>Answers the shown question, right or wrong, and waits for the next one.</summary>
    protected static void Answer(QuestionManager quiz, Questions[] questions, bool right)
    {
        string shown = Obj("Question").GetComponent<TextMeshProUGUI>().text;
        bool isTrue = Array.Find(questions, q => q.que == shown).isTrue;
        if (isTrue == right)
        {
            quiz.UserSelectTrue();
        }
        else
        {
            quiz.UserSelectFalse();
        }
        Engine.Run(4.1f, 0.1f);
    }

    /// <summary>Puzzles of two pieces, each piece paired with its drop zone and the zone's glow.</summary>
    protected static PuzzleManager Puzzle(int pictures)
    {
        PuzzleManager manager = Add<PuzzleManager>("Puzzle");
        manager.TotalPuzzlePieces = 2;
        manager.ViewImage = Add<Image>("Preview", manager.transform);
        manager.PuzzleContainer = Scenes.Make("Pictures", manager.transform);
        manager.PreviewSprite = new Sprite[pictures];
        for (int p = 0; p < pictures; p++)
        {
            manager.PreviewSprite[p] = new Sprite { name = "Picture" + p };
            Transform picture = Scenes.Make("Picture" + p, manager.PuzzleContainer.transform, typeof(RectTransform)).transform;
            for (int i = 0; i < 2; i++)
            {
                Droper zone = Scenes.Make("Zone" + p + i, manager.transform, typeof(RectTransform), typeof(Droper)).GetComponent<Droper>();
                zone.transform.position = new Vector3(100 * i, 500, 0);
                Scenes.Make("Glow" + p + i, zone.transform, typeof(RectTransform), typeof(Image));
                Dragger piece = Scenes.Make("Piece" + p + i, picture, typeof(RectTransform), typeof(CanvasGroup), typeof(Dragger)).GetComponent<Dragger>();
                piece.transform.position = new Vector3(100 * i, 0, 0);
                piece.DropeZone = zone;
            }
        }
        Engine.Step();
        return manager;
    }

    /// <summary>
    /// Drags a piece over a zone as the input module does, and returns the glow's colour while it hovers
    /// (clear where the zone does not glow).
    /// </summary>
    protected static Color Drag(string piece, string zone)
    {
        Dragger dragger = Obj(piece).GetComponent<Dragger>();
        Droper droper = Obj(zone).GetComponent<Droper>();
        Image glow = droper.transform.GetChild(0).GetComponent<Image>();
        PointerEventData data = new PointerEventData(EventSystem.current) { pointerDrag = dragger.gameObject, dragging = true, position = droper.transform.position };
        dragger.OnBeginDrag(data);
        dragger.OnDrag(data);
        droper.OnPointerEnter(data);
        Color hover = glow.gameObject.activeSelf ? glow.color : new Color(0, 0, 0, 0);
        droper.OnDrop(data);
        if (dragger.enabled)
        {
            dragger.OnEndDrag(data);
        }
        return hover;
    }
}
