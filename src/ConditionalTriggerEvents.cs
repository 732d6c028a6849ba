/*
 * Holds one inspector event that other scripts, such as ButtonEventsAssign, fire through OnEvent.
 */
using UnityEngine;
using UnityEngine.Events;

public class ConditionalTriggerEvents : MonoBehaviour
{
    public UnityEvent OnTriggerEvent;

    public void OnEvent()
    {
        if (OnTriggerEvent != null)
        {
            OnTriggerEvent.Invoke();
        }
    }
}
