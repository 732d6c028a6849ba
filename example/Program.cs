/*
 * Plays the game headlessly as a player would. Register must fill Engine.Scenes before the first
 * LoadScene, and then Main alternates running frames with Press and Show. Press finds a button in
 * Scenes.Objects, which holds only the active scene's objects. It fires the button's onClick
 * directly and then runs frames so loads, coroutines and timers can move on. Show prints the
 * active scene, the GamePlay state read from the managers' Instance properties while in that
 * scene, and three saved ints.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the first scene and runs the frames, playing the game as a player would.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        Engine.Step();
        Show("Splash shown");
        // Run steps frames of 0.02 s, so 3.1 s comes to 155 frames.
        Engine.Run(3.1f);
        Show("After three seconds");
        Press("Play", 1.1f);
        Show("Pressed Play");
        Press("Play", 1.1f);
        Show("Pressed Activities");
        Press("Activity0", 1.1f);
        Engine.Run(1.2f);
        Show("Selected activity 0, which starts");
        Press("ActionButton", 0.1f);
        Show("Activity 0 done with its action button");
        Press("Next", 1.2f);
        Show("Pressed Next");
    }

    static void Press(string button, float seconds)
    {
        // A player can press only a button that is shown and interactable.
        Button pressed = Scenes.Objects[button].GetComponent<Button>();
        // Next, for one, sits under the hidden completion panel, so pressing it throws here until
        // that panel is shown.
        if (!pressed.gameObject.activeInHierarchy || !pressed.interactable)
        {
            throw new InvalidOperationException(button + " cannot be pressed now");
        }
        pressed.onClick.Invoke();
        Engine.Run(seconds);
    }

    static void Show(string step)
    {
        Console.WriteLine("== " + step + ": scene " + Engine.ActiveScene);
        if (Engine.ActiveScene == "GamePlay")
        {
            Console.WriteLine("   open activity: " + ActivityManager.Instance.currentActivity.name + ", timer " + UIManager.Instance.TimerTxt.text
                + ", sun intensity " + TimeManager.Instance.MainLight.intensity + ", sky exposure " + RenderSettings.skybox.GetFloat("_Exposure"));
            Console.WriteLine("   cash labels: " + string.Join(" ", Array.ConvertAll(SaveManager.Instance.Cashtxt, t => t.text))
                + ", complete panel " + (UIManager.Instance.ActivityCompletePanel.activeSelf ? "shown: " + UIManager.Instance.ActivityCompleteCashTxt.text : "hidden"));
        }
        Console.WriteLine("   saved: Activity " + PlayerPrefs.GetInt("Activity") + ", UnlockActivity " + PlayerPrefs.GetInt("UnlockActivity") + ", Cash " + PlayerPrefs.GetInt("Cash"));
    }
}
