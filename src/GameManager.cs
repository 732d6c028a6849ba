/*
 * Starts the scene. Start brings up every manager in a fixed order, sets up ads, logs the level
 * start and resets the time scale. The other public methods are targets for the UI and for events:
 * next level, skip by rewarded video, main menu, pause and resume, and the player's physics. Scene
 * changes go through one coroutine that shows a loading bar and holds activation until one second
 * after loading reaches 90%.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private static GameManager _Instance;
    public static GameManager Instance { get { return _Instance; } }

    [Header("<-----Player---->")]
    public Animator Player;
    public bool PlayerisDriving;

   

    void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        GameInit();
        AdViewTest.instance.Hidee();
     AdmobScript.BannerTC();
        AddsCalling.LoadFbBanner();

        // Google Analytics 
        GoogleAnalyticsV4.instance.LogScreen("Started Level # " + SaveManager.Instance.Activity);

    }
    void GameInit()
    {
        // Instance all managers in Sequence
        CameraManager.Instance.Init();
        TapManager.Instance.Init();
        WardrobeManager.Instance.Init();
        UIManager.Instance.Init();
        SaveManager.Instance.Init();

        DialogueManager.Instance.Init();

        // ActivityManager comes after SaveManager because it reads the saved index. Enabling the
        // current activity writes to the UI, so UIManager is set up before it.
        ActivityManager.Instance.Init();
        TimelineManager.Instance.Init();

        // Player Init
        PlayerInit();
        // This restores normal speed in case the previous scene was left paused at a time scale of
        // 0.
        Time.timeScale = 1;
    }

    void PlayerInit()
    {

    }

    public void SetPlayerRotationAndPosition(Transform t)
    {
        Player.transform.SetPositionAndRotation(t.position, t.rotation);
    }

    public void GravityChanger(bool state)
    {
        // One flag switches both gravity and the capsule collider, so the player has either both
        // or neither.
        Player.GetComponent<Rigidbody>().useGravity = state;
        Player.GetComponent<CapsuleCollider>().enabled = state;
    }




    public void next()
    {
        // The new index is saved before reloading, so the reloaded GamePlay scene shows the next
        // activity.
        SaveManager.Instance.Activity++;
        StartCoroutine(SceneLoading("GamePlay"));
    }
    public void skip()
    {
        // Google Analytics 
        GoogleAnalyticsV4.instance.LogScreen("Skipped Level # " + SaveManager.Instance.Activity);
        // Skipping does nothing while offline.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            try
            {
                // Completion runs right after the rewarded video is requested, without waiting for
                // it. Any exception from either call is caught and ignored.
                AddsCalling.RewardedVideo();
                ActivityManager.Instance.currentActivity.ActivityComplete();
            }
            catch
            {
            }
        }

    }
    public void mainMenu()
    {
        StartCoroutine(SceneLoading("MainMenu"));
      
    }


    IEnumerator SceneLoading(string loadScene)
    {
        // The WaitForSeconds below uses scaled time and would never finish at a time scale of 0,
        // so the scale is set back to 1 first.
        Time.timeScale = 1;
        AsyncOperation asynLoad = SceneManager.LoadSceneAsync(loadScene);
        // While activation is held, Unity stops reporting progress at 0.9, which is why the loop
        // waits for 0.9 and not 1.
        asynLoad.allowSceneActivation = false;
        UIManager.Instance.loadingPanel.SetActive(true);
        while (asynLoad.progress < 0.9f)
        {
            UIManager.Instance.loadingBar.fillAmount = .3f;
            yield return null;

        }
        UIManager.Instance.loadingBar.fillAmount = .6f;
        yield return new WaitForSeconds(1f);
        asynLoad.allowSceneActivation = true;
    }
    public void UnParent(Transform t)
    {
        t.SetParent(null);
    }

    public void OnPause()
    {
        Time.timeScale = 0;
        AddsCalling.Pause();
    }

    public void OnResume()
    {
        Time.timeScale = 1;
    }
}
