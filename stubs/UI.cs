// Stands in for Unity's UI, events and event system: Image, Button, UnityEvent, pointer events.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [System.Serializable]
    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { listeners.ToList().ForEach(l => l()); }
    }
}

namespace UnityEngine.UI
{
    // On screen, an image covers the rectangle centred at its position, its size the scale.
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Sprite sprite;
        public Color color = Color.white;

        internal bool Covers(Vector2 point)
        {
            Vector3 p = transform.position, s = transform.localScale;
            return System.Math.Abs(point.x - p.x) <= System.Math.Abs(s.x) / 2 && System.Math.Abs(point.y - p.y) <= System.Math.Abs(s.y) / 2;
        }
    }

    public class Button : Behaviour
    {
        [System.Serializable]
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        void OnEnable()
        {
            current = this;
        }

        // Whether the pointer (a touch's finger, or the mouse for -1) is over an active UI image.
        public bool IsPointerOverGameObject(int pointerId)
        {
            Vector2 point = pointerId < 0 ? Input.mousePosition : Input.touches.FirstOrDefault(t => t.fingerId == pointerId).position;
            return Engine.objects.Where(o => o.activeInHierarchy && o.transform is RectTransform).Select(o => o.GetComponent<UI.Image>()).Any(i => i && i.Covers(point));
        }
    }

    public class PointerEventData
    {
        public GameObject pointerDrag;
        public bool dragging;
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    // Loads a scene at the end of the frame by running the builder the host registered under its name.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.pendingLoad = new AsyncOperation { scene = sceneName };
            return Engine.pendingLoad;
        }
    }
}
