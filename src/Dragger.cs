/*
 * Makes a UI piece draggable for the puzzle. On enable it registers itself as the expected piece
 * of its drop zone. While dragged it follows the pointer, and on release it snaps back to where
 * the drag began. init restores the position and scale recorded in Start, so a puzzle can be
 * played again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Dragger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private PuzzleManager manager;
    private Vector2 OriginalPosition;
    private CanvasGroup canvasGroup;

    public Droper DropeZone;

    [HideInInspector]
    private Vector3 originalPos;
    private Vector3 defualtSize;
    public Transform originalParent;

    private void OnEnable()
    {
        // This runs on every enable, so the drop zone always knows which object belongs in it.
        DropeZone.SetTarget(gameObject);
    }
    public void init()
    {
        // Both values are still zero before Start records them, so there is nothing to restore
        // yet.
        if (defualtSize == Vector3.zero && originalPos == Vector3.zero)
        {
            return;
        }

        transform.position = originalPos;
        transform.localScale = defualtSize;
        if (canvasGroup)
        {
            canvasGroup.blocksRaycasts = true;
        }
    }

    private void Start()
    {
        OriginalPosition = transform.position;
        canvasGroup = GetComponent<CanvasGroup>();

        originalPos = transform.position;
        defualtSize = transform.localScale;

        originalParent = transform.parent;
        manager = PuzzleManager.Instance;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        OriginalPosition = transform.position;
        // Turning raycasts off lets the pointer reach the Droper underneath, so that it receives
        // enter, exit and drop events.
        canvasGroup.blocksRaycasts = false;
        manager.Draging = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
        transform.SetAsLastSibling();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // A correct drop disables this component inside OnDrop, which runs before end-drag, so
        // this reset only applies to pieces dropped anywhere else.
        transform.position = OriginalPosition;
        manager.Draging = false;
        canvasGroup.blocksRaycasts = true;
    }
}
