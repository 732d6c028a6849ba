/*
 * Keeps the first DialogueManager to wake as Instance, and later ones leave it unchanged; Init
 * stores UIManager.Instance, as it is at that call, in UI.
 */
using UnityEngine;

/*
 * -> For Dialogues of Characters on UI
 */
public class DialogueManager : MonoBehaviour
{
    #region Fields
    private static DialogueManager _Instance;
    private UIManager UI;
    #endregion

    #region Properties
    //Instance of DialogueManager
    public static DialogueManager Instance { get => _Instance; }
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
        UI = UIManager.Instance;
    }
    #endregion
}
