/*
 * Acts as the drop zone for one puzzle piece, using its first child Image as a highlight. During a
 * drag the highlight turns white when the dragged object is this zone's registered target, and red
 * otherwise. Dropping the registered piece snaps it onto the highlight, returns it to its original
 * parent and disables its dragging. It also clears the target and reports one solved piece to
 * PuzzleManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Droper : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    private PuzzleManager manager;
    private GameObject target;
    private Image glow;

    private void Start()
    {
        glow = transform.GetChild(0).GetComponent<Image>();
        glow.gameObject.SetActive(false);
        manager = PuzzleManager.Instance;
    }

    public void OnDrop(PointerEventData eventData)
    {
        // Only the piece registered through SetTarget is accepted here, and any other piece snaps
        // back in Dragger.OnEndDrag.
        if (target && eventData.pointerDrag.gameObject && target == eventData.pointerDrag.gameObject)
        {
            Dragger dragPiece = eventData.pointerDrag.gameObject.GetComponent<Dragger>();
            RectTransform rect = dragPiece.GetComponent<RectTransform>();
            // Parenting to the highlight and zeroing the anchored position puts the piece exactly
            // on it. Reparenting afterwards keeps that world position, because SetParent keeps
            // world position by default.
            rect.SetParent(glow.transform);
            rect.anchoredPosition = Vector2.zero;
            rect.rotation = Quaternion.Euler(Vector3.zero);
            rect.localScale = Vector3.one;
            rect.SetParent(dragPiece.originalParent);
            glow.gameObject.SetActive(false);
            // Clearing the target means the same piece cannot be counted a second time.
            target = null;
            dragPiece.enabled = false;
            manager.Draging = false;
            manager.Result();
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Pointer movement with no puzzle drag under way changes nothing about the highlight.
        if (!manager.Draging)
        {
            return;
        }

        if ((!eventData.dragging && !target) || eventData.pointerDrag.gameObject == null)
        {
            return;
        }
        glow.gameObject.SetActive(true);
        if (eventData.pointerDrag.gameObject == target)
        {
            glow.color = Color.white;

        }
        else
        {
            glow.color = Color.red;

        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!manager.Draging)
        {
            return;
        }

        if ((!eventData.dragging && !target) || eventData.pointerDrag.gameObject == null)
        {
            return;
        }
        glow.gameObject.SetActive(false);
    }

    public void SetTarget(GameObject obj)
    {
        target = obj;

    }
}
