/*
 * Keeps the activity objects, taken from the children of one parent, and shows only the one whose
 * index is saved in SaveManager.Activity. Init must run after SaveManager exists, because
 * NextActivity reads the saved index.
 */
using UnityEngine;

public class ActivityManager : MonoBehaviour
{
    private static ActivityManager _Instance;
    public static ActivityManager Instance { get { return _Instance; } }
    public GameObject Activities;
    public GameObject[] Activity;
    public Activity currentActivity;
    private SaveManager saveManager;

    void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }

    public void Init()
    {
        GetRefferences();
        GetActivites();
        NextActivity();
    }

    void GetRefferences()
    {
        saveManager = SaveManager.Instance;
    }

    void GetActivites()
    {
        // Child order sets the activity indices, so child 0 is activity 0.
        Activity = new GameObject[Activities.transform.childCount];
        for (int i = 0; i < Activity.Length; i++)
        {
            Activity[i] = Activities.transform.GetChild(i).gameObject;
        }
    }

    public void NextActivity()
    {
        for (int i = 0; i < Activity.Length; i++)
        {
            Activity[i].SetActive(false);

        }
        // The saved index must lie between 0 and the child count minus one.
        Activity[saveManager.Activity].SetActive(true);
        currentActivity = Activity[saveManager.Activity].GetComponent<Activity>();
    }
    public  void NexActivityUnlock()
    {
        // The unlock counter moves on only when the current activity is the furthest one unlocked.
        // For example, activity 3 with UnlockActivity 3 gives 4, while replaying activity 1
        // changes nothing.
        if (saveManager.Activity == PlayerPrefs.GetInt("UnlockActivity"))
        {
            PlayerPrefs.SetInt("UnlockActivity", PlayerPrefs.GetInt("UnlockActivity") + 1);

        }
    }



        public void NexActivityUnlock(int i)
    {
        // This only stores the index, and NextActivity has to run for it to be shown.
        saveManager.Activity = i;
    }

    
}
