/*
 * Holds a static instance for the gameplay UI. It shows the activity-complete panel with a cash
 * amount, swaps between on-foot and car control sets, and types help text into the info panel one
 * character per frame. Init must run before ActivityComplete, because ActivityComplete writes
 * through the SaveManager that Init caches.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


/*
 * -> To Show and hide UiElements
 */

public class UIManager : MonoBehaviour
{
    #region Fields SerializeFields
    private static UIManager _Instance;


    [Header("<----- UI GamePlay ------>")]
    public GameObject Controls;
    public GameObject ActivityCompletePanel;    // Panel Which shows ActivityComplete Panel
    public GameObject infoPanel;
    public GameObject loadingPanel;
    public Image loadingBar;
    #endregion


    #region Text UI Fields
    // UI
    [Header("<----- UI Text ------>")]
    public TextMeshProUGUI ActivityCompleteCashTxt;
    public TextMeshProUGUI TimerTxt;
    public TextMeshProUGUI HelpTxt;
    #endregion


    #region ActionSprites Fields
    [Header("<----- ActionSprites ------> Note First index is Default")]
    public Sprite[] ActionButtonSprite;
    #endregion

    #region Controls Fields
    [Header("<----- Controls ------>")]
    public GameObject[] PlayerControls;
    #endregion
    #region Controls Fields
    [Header("<----- Controls ------>")]
    public GameObject[] CarControls;
    #endregion
    #region Fields
    SaveManager saveManager;
    #endregion

    #region Properties
    public static UIManager Instance { get => _Instance; }
    #endregion

    #region Functions

    private void Awake()
    {
        // The first instance to wake keeps the slot, and later ones leave it unchanged.
        if (!_Instance)
        {
            _Instance = this;
        }
    }


    //Init Function 
    public void Init()
    {
        saveManager = SaveManager.Instance;
    }


    public void ActivityComplete(int Cash)
    {
        ActivityCompletePanel.SetActive(true);
        // For example, Cash 250 shows as "$250".
        ActivityCompleteCashTxt.text = "$" + Cash.ToString();
        saveManager.Cash = Cash;
    }



    /// <summary>
    ///  This function Changes Ui after the Drive Function is called
    /// </summary>
    /// <param name="isDrive"> To Check we are Driving or not</param>
    public void Drive(bool isDrive)
    {

        // Player controls are active exactly when car controls are not, so isDrive true leaves
        // only CarControls shown.
        for (int i = 0; i < PlayerControls.Length; i++)
            PlayerControls[i].SetActive(!isDrive);

        for (int i = 0; i < CarControls.Length; i++)
            CarControls[i].SetActive(isDrive);

    }

    #region AtInfo
    public void HelpSentence(Strings str)
    {
        infoPanel.SetActive(true);
        // Stops a sentence still being typed, so two coroutines never append to HelpTxt at once.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(str));
    }

    IEnumerator TypeSentence(Strings str)
    {
        // Clears the previous text first, so each sentence starts from empty.
        HelpTxt.text = string.Empty;
        foreach (char letter in str.helpSentence.ToCharArray())
        {
            HelpTxt.text += letter;
            // Waits one frame per character, so a 120-character sentence takes 120 frames to
            // appear.
            yield return null;
        }
    }

    public void showInfo(bool show)
    {
        Animator animator = infoPanel.GetComponent<Animator>();
        // Open and Close are always set opposite to each other.
        animator.SetBool("Open", show);
        animator.SetBool("Close", !show);
    }

    #endregion

    #endregion
}
