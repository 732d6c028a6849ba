/*
 * Each activity is a scene object that starts hidden, and enabling it runs its setup. Setup writes
 * the activity's start time into the shared timer text, applies its time settings if any are set,
 * and fires OnInit after OnInitDelayTimer seconds. ActivityComplete tells the UI how much cash was
 * earned and then fires OnComplete, while ActivityFailed only fires OnFailed.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class Activity : MonoBehaviour
{
    public TimeSettings timesetting;
    public int Cash = 100;
    public string Time = "7:00 AM";
    public float OnInitDelayTimer;
    public float OnCompleteDelayTimer;
    public UnityEvent OnInit;
    public UnityEvent OnComplete;
    public UnityEvent OnFailed;
    private UIManager UI;

    void Awake()
    {
        // Hiding in Awake means OnEnable, and so Init, runs only when ActivityManager later
        // activates this object.
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        Init();
        OnActivityInit();
    }

    void Init()
    {
        // UI is cached here and read again by ActivityComplete, so completion only works after
        // this object has been enabled once.
        UI = UIManager.Instance;
        UI.TimerTxt.text = Time.ToString();
        if (timesetting)
        {
            TimeManager.Instance.SetTime(timesetting);
        }
    }
    public void OnActivityInit()
    {
        StartCoroutine(OnActivityInitIEnumerator(OnInitDelayTimer));
    }

    IEnumerator OnActivityInitIEnumerator(float timer)
    {
        yield return new WaitForSeconds(timer);
        if (OnInit != null)
        {
            OnInit.Invoke();
        }
    }

    public void ActivityComplete(float delay)
    {
        StartCoroutine(OnComlpleteIEnumerator(delay));

    }
    IEnumerator OnComlpleteIEnumerator(float delay)
    {
        yield return new WaitForSeconds(delay);
        // After the wait this hands off to the parameterless overload, so the delayed and
        // immediate paths do the same work.
        ActivityComplete();
    }
    public void ActivityComplete()
    {
        AddsCalling.LevelCompleted();

        // Google Analytics 
        GoogleAnalyticsV4.instance.LogScreen("Win Level # " + SaveManager.Instance.Activity);

        UI.ActivityComplete(Cash);
        if (OnComplete != null)
        {
            OnComplete.Invoke();
        }
    }

    public void ActivityFailed()
    {
        if (OnFailed != null)
        {
            OnFailed.Invoke();
        }
    }
}
