/*
 * Runs its event list after a delay. During the wait it can focus the camera on a point and show a
 * countdown. With a timer text, the countdown moves down each frame in scaled time; without one, a
 * plain WaitForSeconds is used. Afterwards the countdown is hidden and, if foucsAuto is set, the
 * camera focus is released.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class DelayTriggerEvent : MonoBehaviour
{
    public UnityEvent Events;
    public Transform FocusPoint;
   public bool foucsAuto;
    public TextMeshProUGUI TimerText;

    public void TriggerEvent(float time)
    {
        StartCoroutine(TriggerEventIEnumerator(time));
    }

    IEnumerator TriggerEventIEnumerator(float time)
    {
        if (FocusPoint)
        {
            CameraManager.Instance.FocusThis(true, FocusPoint);
        }
        if (TimerText)
        {
            float timer = time;
            // MoveTowards lands exactly on 0, so the loop ends, and a time of 0 skips the loop
            // entirely.
            while (!Mathf.Approximately(timer, 0f))
            {
                TimerText.gameObject.SetActive(true);
               
                timer = Mathf.MoveTowards(timer, 0f, Time.deltaTime);
                // "F0" rounds the value, so 2.6 seconds left shows as 3.
                TimerText.text = timer.ToString("F0");
                yield return null;
            }
        }
        else
        {
            yield return new WaitForSeconds(time);
        }

        if (Events != null)
        {
            Events.Invoke();
        }

        if (TimerText)
        {
            TimerText.gameObject.SetActive(false);
        }

        if (FocusPoint && foucsAuto)
        {
            CameraManager.Instance.FocusThis(false, null);
        }
    }

}
