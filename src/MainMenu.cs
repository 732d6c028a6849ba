/*
 * Drives the menu: Start resets time scale and calls ad helpers, levelLoadSelection shows the
 * loading panel and loads a scene asynchronously while filling the bar, and the other buttons open
 * store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class MainMenu : MonoBehaviour {

    public Image loadingBar;
    public GameObject loadingPanel;

    private void Start()
    {
        AddsCalling.LoadFbBanner();
        // Must be 1 before loading, since WaitForSeconds uses scaled time and would never finish
        // at 0.
        Time.timeScale = 1.0f;
        AdViewTest.instance.ShowBannerTop();
        AdmobScript.Hidee();
    }

    public void levelLoadSelection (string sceneName) 
	{
		StartCoroutine (loadLevel(sceneName));
        AddsCalling.Play();
        GoogleAnalyticsV4.instance.LogScreen("MainMenu");
    }

    IEnumerator loadLevel (string scene = "GamePlay")
    {
        loadingPanel.SetActive(true);

        yield return new WaitForSeconds(1);

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(scene);

        while (!asyncLoad.isDone)
        {
            // Loading progress
            loadingBar.fillAmount = asyncLoad.progress / 90 * 100;
            yield return null;
        }
    }

    public void moreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ixveVex");
    }

    public void rateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixveVex.school.girl.life");
    }
}
