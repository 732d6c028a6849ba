using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/*
 * Activity Selection
 */
public class ActivitySelection : MonoBehaviour
{
    #region Fields
    /// <summary>
    /// Levels of Game Prefames
    /// </summary>
    public Transform ActivityParent;


    #endregion

    #region Functions

    #region MonoFunctions
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1f;
        AddsCalling.LoadFbBanner();
        GoogleAnalyticsV4.instance.LogScreen("Scene Level Selection");
        int unLockedIndex = PlayerPrefs.GetInt("UnlockActivity"); //Getting Level unLock Level
        for (int i = 0; i <= unLockedIndex && i < ActivityParent.childCount; i++)
        {
            ActivityParent.GetChild(i).GetComponent<Button>().interactable = true;
        }
    }

    #endregion




    #region Making levels and Loading
    public Image loadingBar;
    public GameObject loadingPanel;

    /// <summary>
    /// This Function is subscribed to Button Click
    /// </summary>
    /// <param name="levelIndex"> Which Level u want to Load</param>
    public void selectLevel(int levelIndex)
    {
        PlayerPrefs.SetInt("Activity", levelIndex);
        StartCoroutine(loadLevel("GamePlay"));
    }


    /// <summary>
    /// This Function is subscribed to Button Click level Selection
    /// </summary>
    public void levelLoadSelection(string sceneName)
    {
        StartCoroutine(loadLevel(sceneName));
    }

    /// <summary>
    /// Shows the loading panel and loads the scene
    /// </summary>
    /// <param name="scene"> Name of the scene to load </param>
    /// <returns></returns>
    IEnumerator loadLevel(string scene = "GamePlay")
    {
        loadingPanel.SetActive(true);
        yield return new WaitForSeconds(1f);
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(scene);
        while (!asyncLoad.isDone)
        {
            loadingBar.fillAmount = (asyncLoad.progress / 90f) * 100;
            yield return null;
        }
    }

    public void backButton()
    {
        StartCoroutine(loadLevel("Modes"));
    }
    #endregion

    #endregion

}
