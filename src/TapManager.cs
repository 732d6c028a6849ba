/*
 * Turns a single tap or click into a screen position passed to a callback. Init picks the input
 * path from the platform: mouse on the Windows editor, touch on Android and iOS. Tap only reports
 * presses that began in the current frame, so it has to be called every frame to catch each one.
 * Touches over UI elements are skipped, while mouse clicks are not filtered.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class TapManager : MonoBehaviour
{
    private static TapManager _Instance;
    private Device CurrentDevices;

    public static TapManager Instance { get { return _Instance; } }

    void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }

    public void Init()
    {
        CheckDevice();
    }
    void CheckDevice()
    {
        // Other platforms match no case and leave CurrentDevices at its default value.
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsEditor:
                CurrentDevices = Device.DeskTop;
                break;
            case RuntimePlatform.Android:
                CurrentDevices = Device.Mobile;
                break;
            case RuntimePlatform.IPhonePlayer:
                CurrentDevices = Device.Mobile;
                break;
        }
    }

    public void Tap(UnityAction<Vector3> action)
    {
        switch (CurrentDevices)
        {
            case Device.DeskTop:
                DesktopTap(action);
                break;
            case Device.Mobile:
                MobileTap(action);
                break;
        }
    }

    void MobileTap(UnityAction<Vector3> action)
    {

        if (Input.touchCount > 0)
        {
            Touch[] touches = Input.touches;

            // Each finger is checked, so several touches that begin in the same frame each call
            // the action once.
            for (int i = 0, n = Input.touchCount; i < n; i++)
            {
                // Passing the fingerId tests that particular touch against the UI, not just the
                // first pointer.
                if (!EventSystem.current.IsPointerOverGameObject(touches[i].fingerId))
                {
                    switch (touches[i].phase)
                    {
                        case TouchPhase.Began:

                            // The Vector2 touch position becomes a Vector3 with z set to 0.
                            action(Input.GetTouch(i).position);

                            break;
                        case TouchPhase.Moved:
                            break;
                        case TouchPhase.Ended:
                            break;
                    }
                }
            }

        }
    }
    void DesktopTap(UnityAction<Vector3> action)
    {
        if (Input.GetMouseButtonDown(0))
        {
            // mousePosition is in pixels with z 0, the same space as the touch position, so
            // callers get one format from both paths.
            action(Input.mousePosition);
        }
    }

}
