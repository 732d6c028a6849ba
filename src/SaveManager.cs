/*
 * Keeps the current activity index and the cash in PlayerPrefs, and copies the cash into every
 * assigned text label. Both values read as 0 when nothing has been saved.
 */
using TMPro;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    private static SaveManager _Instance;
    public TextMeshProUGUI[] Cashtxt;

    public static SaveManager Instance { get { return _Instance; } }

    void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }

    public int Activity
    {
        get
        {
            return PlayerPrefs.GetInt("Activity");
        }
        set
        {
            PlayerPrefs.SetInt("Activity", value);
        }
    }

    public int Cash
    {
        get
        {
            return PlayerPrefs.GetInt("Cash");
        }
        set
        {
            // The setter adds the assigned value to the stored total, so Cash = 50 with 100 saved
            // stores 150.
            PlayerPrefs.SetInt("Cash", Cash + value);
            UpdateCashText();
        }
    }
    

    public void Init()
    {
        UpdateCashText();
    }
    void UpdateCashText()
    {
        if (Cashtxt.Length > 0)
        {
            for (int i = 0; i < Cashtxt.Length; i++)
            {
                // Shows, for example, "$150".
                Cashtxt[i].text = "$" + Cash.ToString();

            }
        }
    }
}
