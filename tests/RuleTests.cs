/*
 * Each test pins one rule behind the jobs: quiz grade bands, quiz questions kept across a scene
 * reload, which saved activity may unlock the next, Skip while offline, pause holding timers, taps
 * over UI on mobile, and the errors logged for bad set-up. They share the base set-up and helpers
 * with the job tests.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Game
{
    /// <summary>
    /// Each row gives right and wrong answers and the one grade image among the first four that
    /// must be active: 3 and 3 give 3, 5 and 2 give 2, 8 and 1 give 1, 9 and 0 give 0; the score is
    /// ten per right answer.
    /// </summary>
    [Theory]
    [InlineData(3, 3, 3)]
    [InlineData(5, 2, 2)]
    [InlineData(8, 1, 1)]
    [InlineData(9, 0, 0)]
    public void QuizGradeBands(int right, int wrong, int grade)
    {
        Load("GamePlay");
        QuestionManager quiz = Quiz(Enumerable.Repeat(true, right + wrong).ToArray());
        for (int i = 0; i < right + wrong; i++)
        {
            Answer(quiz, quiz.questions, i < right);
        }
        Assert.Equal((right * 10).ToString(), quiz.UserScoreText.text == "" ? "0" : quiz.UserScoreText.text);
        Assert.Equal(Enumerable.Range(0, 4).Select(i => i == grade), quiz.AssesmentImages.Take(4).Select(g => g.activeSelf));
    }

    [Fact]
    public void QuizQuestionsSurviveSceneReload()
    {
        Load("GamePlay");
        // One of three questions is answered before the reload.
        Questions[] first = Quiz(true, true, true).questions;
        Answer(Obj("Quiz").GetComponent<QuestionManager>(), first, true);
        Load("GamePlay");
        // After the reload a one-question quiz still shows a question from the first set, and two
        // more answers finish it: the first set's remaining two questions are kept instead of the
        // new list.
        QuestionManager quiz = Quiz(false);
        Assert.Contains(first, q => q.que == Obj("Question").GetComponent<TextMeshProUGUI>().text);
        Answer(quiz, first, true);
        Assert.False(quiz.quizCompletePanel.activeSelf);
        Answer(quiz, first, true);
        Assert.True(quiz.quizCompletePanel.activeSelf);
    }

    [Fact]
    public void OnlyTheHighestUnlockedActivityUnlocksTheNext()
    {
        PlayerPrefs.SetInt("Activity", 1);
        PlayerPrefs.SetInt("UnlockActivity", 2);
        Load("GamePlay");
        // While the saved activity 1 is below UnlockActivity 2, unlocking changes nothing; once
        // activity 2 is saved, UnlockActivity becomes 3.
        ActivityManager.Instance.NexActivityUnlock();
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockActivity"));
        SaveManager.Instance.Activity = 2;
        ActivityManager.Instance.NexActivityUnlock();
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockActivity"));
    }

    [Fact]
    public void SkipDoesNothingOffline()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Load("GamePlay");
        // Offline, Skip neither opens the panel nor pays cash.
        Click("Skip");
        Assert.False(UIManager.Instance.ActivityCompletePanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void PauseHoldsCoroutinesAndCountdownUntilResumed()
    {
        Load("GamePlay");
        DelayTriggerEvent delay = Add<DelayTriggerEvent>("Delay");
        delay.TimerText = Add<TextMeshProUGUI>("Countdown");
        int fired = 0;
        delay.Events.AddListener(() => fired++);
        Engine.Step();
        delay.TriggerEvent(2);
        // While paused for five seconds the action button, due after about a second, stays hidden
        // and the countdown stays at 2; after Resume, 2.1 seconds bring both the button and a
        // single firing.
        Click("Pause");
        Engine.Run(5);
        Assert.False(Obj("ActionButton").activeSelf);
        Assert.Equal("2", delay.TimerText.text);
        Click("Resume");
        Engine.Run(2.1f);
        Assert.True(Obj("ActionButton").activeSelf);
        Assert.Equal(1, fired);
    }

    [Fact]
    public void MobileTapOverUiIsIgnoredAndOnlyItsFirstFrameCounts()
    {
        Application.platform = RuntimePlatform.Android;
        Load("GamePlay");
        Material dress = Obj("Wardrobe").GetComponent<Wardrobe>().CharacterMaterials[0];
        WardrobeManager.Instance.WardrobeSelect(true);
        Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        GameObject panel = UIManager.Instance.ActivityCompletePanel;
        // The panel is centred and scaled over the tap, so the first Began touch lands on UI and
        // is ignored.
        panel.transform.position = centre;
        panel.transform.localScale = new Vector3(200, 200, 1);
        panel.SetActive(true);
        Input.PressMouseButton(centre);
        Input.SetTouches(new Touch { fingerId = 3, phase = TouchPhase.Began, position = centre });
        Engine.Step();
        panel.SetActive(false);
        // A Moved phase does not count even with the panel gone; only a new Began applies the
        // texture.
        Input.SetTouches(new Touch { fingerId = 3, phase = TouchPhase.Moved, position = centre });
        Engine.Step();
        Assert.Null(dress.mainTexture);
        Input.SetTouches(new Touch { fingerId = 3, phase = TouchPhase.Began, position = centre });
        Engine.Step();
        Assert.Equal("School Uniform", dress.mainTexture.name);
    }

    [Fact]
    public void NpcTriggerWithoutActorLogsItsError()
    {
        Load("GamePlay");
        NPCActionTrigger trigger = Add<NPCActionTrigger>("NpcTrigger");
        Engine.Step();
        trigger.TriggerAction();
        trigger.EndState();
        // With no actor, the error line appears three times over the whole test.
        Assert.Equal(3, Logs.Count(l => l == "Error: There is NPC Manager Attached"));
    }

    [Fact]
    public void WardrobeRefusesUnequalMaterialsAndTextures()
    {
        Load("GamePlay");
        Wardrobe wardrobe = Add<Wardrobe>("Closet");
        wardrobe.CharacterMaterials = new[] { new Material(), new Material() };
        wardrobe.CharactersTextures = new[] { new Texture() };
        // Two materials against one texture log an error and leave every material without a
        // texture.
        wardrobe.ChangeCloths();
        Assert.Contains("Error: Materials and Textures Size are Not Same", Logs);
        Assert.All(wardrobe.CharacterMaterials, m => Assert.Null(m.mainTexture));
    }

    [Fact]
    public void PlacedPiecesAreTakenAgainWhenThePuzzleRestarts()
    {
        Load("GamePlay");
        PuzzleManager puzzle = Puzzle(1);
        int completed = 0;
        puzzle.OnComplete.AddListener(() => completed++);
        for (int round = 1; round <= 2; round++)
        {
            // Each round StartPuzzle puts piece 01 back at its start, and placing both pieces
            // again raises OnComplete once per round.
            puzzle.StartPuzzle();
            Assert.Equal(new Vector3(100, 0, 0), Obj("Piece01").transform.position);
            Drag("Piece00", "Zone00");
            Drag("Piece01", "Zone01");
            Assert.Equal(round, completed);
        }
    }
}
