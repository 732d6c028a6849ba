using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.Timeline;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/*
 * -> has Some Functions to Play TimeLines and Skip
 */


public class TimelineManager : MonoBehaviour
{
    #region Fields
    private static TimelineManager _Instance;

    public Camera CutsceneCamera;          // This is the Camera Which We required to Play TimeLines
    public CanvasGroup Fade;               // For Fade Out And Fade In
    public Button SkipButton;              // Skip criticle options Button

    public PlayableDirector playableDirector;   // Playable Director for Play TimeLines
    public List<TimelineAsset> Custscens;       // List To All Cutscen for Playing
    public Cutscene CurrentCutscene;
    public GameObject AllCutscenesAssets;

    public GameObject[] CutscenesShowObject;  // Which Objects we Required On Cutscene in Scene
    public GameObject[] CutscenesHideObjects; // Which Objects we Required to Hide on Cutscene in Scene

    private Animator Player;                // Main Player

    private OrbitCamera MainCamera;         // Main Player Camera 


    #endregion

    #region Properties
    //Instance of TimelineManager
    public static TimelineManager Instance { get => _Instance; }

    #endregion

    #region Functions

    private void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }

    public void Init()
    {
        Player = GameManager.Instance.Player;
        MainCamera = CameraManager.Instance.MainCamera;
        SetAllTimeLineAssets();

        isTimeLine(false);
    }
    private void SetAllTimeLineAssets()
    {
        for (int i = 0; i < AllCutscenesAssets.transform.childCount; i++)
            AllCutscenesAssets.transform.GetChild(i).gameObject.SetActive(false);
    }

    public void isTimeLine(bool status)
    {
        // Active Deactive Timeline camera and Hide Show Objects
        Player.gameObject.SetActive(!status);
        MainCamera.gameObject.SetActive(!status);
        CutsceneCamera.gameObject.SetActive(status);

        for (int i = 0; i < CutscenesHideObjects.Length; i++)
            CutscenesHideObjects[i].SetActive(!status);

        for (int i = 0; i < CutscenesShowObject.Length; i++)
            CutscenesShowObject[i].SetActive(status);
    }

    public void PlayFromTimelines(Cutscene CurrentCutscene)
    {
        this.CurrentCutscene = CurrentCutscene;

        if (Custscens.Count <= (int)CurrentCutscene)
            playableDirector.Play(Custscens[Custscens.Count - 1]);
        else
            playableDirector.Play(Custscens[(int)CurrentCutscene]);

        SkipButton.onClick.RemoveAllListeners();
        SkipButton.onClick.AddListener(SkipCutscene);
    }


    public void PlayFromTimelines(int index)
    {

        if (Custscens.Count <= index)
            playableDirector.Play(Custscens[Custscens.Count - 1]);
        else
            playableDirector.Play(Custscens[index]);

        SkipButton.onClick.RemoveAllListeners();
        SkipButton.onClick.AddListener(SkipCutscene);
    }
    public void SkipCutscene()
    {
        playableDirector.time = playableDirector.duration - 1;
    }
    #endregion
}
