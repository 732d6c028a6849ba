/*
 * Fires one inspector event each time the object is enabled, and another once at Start, which
 * follows the first OnEnable.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventTriggers : MonoBehaviour
{
    public UnityEvent OnEnableEvent;
    public UnityEvent OnStartEvent;
    private void OnEnable()
    {
        if (OnEnableEvent != null)
        {
            OnEnableEvent.Invoke();
        }
    }

    void Start()
    {
        if (OnStartEvent != null)
        {
            OnStartEvent.Invoke();
        }
    }
}
