/*
 * Connects a shared action button to this object's events. AssignEvents shows the button and
 * replaces its listeners and sprite. A click runs OnButtonClick, then any attached conditional
 * events, and then hides the button again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonEventsAssign : MonoBehaviour
{
    public Button Button;
    public ButtonSpriteType Sprite;
    public UnityEvent OnButtonClick;
    [Header("<----- For Specific Conditions ----->")]
    public ConditionalTriggerEvents ConditionalEvents;

    public void AssignEvents()
    {
        if (!Button)
        {
            Debug.LogError("Button Not Assigned");
            return;
        }
        Button.gameObject.SetActive(true);
        // Removing old listeners first stops the previous owner of this button from also firing.
        Button.onClick.RemoveAllListeners();
        Button.onClick.AddListener(Events);
        // The enum value is used as the index into UIManager's sprite array, so the enum order
        // must match that array.
        Button.GetComponent<Image>().sprite = UIManager.Instance.ActionButtonSprite[(int)Sprite];
    }

    void Events()
    {
        if (OnButtonClick != null)
        {
            OnButtonClick.Invoke();
        }
        if (ConditionalEvents)
        {
            ConditionalEvents.OnEvent();
        }
        // Hiding the button after the click makes each assignment good for a single press.
        Button.gameObject.SetActive(false);
    }

    public void AddConditionalEvent(ConditionalTriggerEvents events)
    {
        ConditionalEvents = events;
    }

    public void RemoveConditionalEvent()
    {
        ConditionalEvents = null;
    }
}
