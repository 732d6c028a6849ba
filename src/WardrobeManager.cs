/*
 * While WardrobeSelect(true) is in effect, each frame it passes SelectWarDrobe to TapManager.
 * SelectWarDrobe raycasts from the gameplay camera through the tap point against WardrobeMask. If
 * the hit collider has a Wardrobe, its clothes change. Init must run before selection is turned
 * on, since these steps use the cached TapManager and camera.
 */
using UnityEngine;

/*
 * Selects Wardrobe of Player And Changes Mesh of Assigned PLayers in Wardrobe
 */
public class WardrobeManager : MonoBehaviour
{
    #region Fields
    private static WardrobeManager _Instance;

    public LayerMask WardrobeMask;

    Camera camera;
    TapManager TapManager;

    bool wardrobe;
    #endregion


    #region Properties
    public static WardrobeManager Instance { get => _Instance; }

    #endregion

    #region Functions
    private void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }



    void Update()
    {
        if (wardrobe)
        {
            TapManager.Tap(SelectWarDrobe);
        }
    }

    public void Init()
    {
        camera = CameraManager.Instance.GamePlayCamera;
        TapManager = TapManager.Instance;
    }



    public void WardrobeSelect(bool status)
    {
        wardrobe = status;
    }
    private void SelectWarDrobe(Vector3 TapPosition)
    {
        Ray ray = camera.ScreenPointToRay(TapPosition);
        RaycastHit raycastHit;

        // Unlimited range, and only layers in WardrobeMask can be hit.
        if (Physics.Raycast(ray, out raycastHit, Mathf.Infinity, WardrobeMask))
        {

            // Only the hit collider's own object is checked for a Wardrobe, not its parents.
            Wardrobe wardrobe = raycastHit.collider.GetComponent<Wardrobe>();
            if (!wardrobe)
                return;

            wardrobe.ChangeCloths();
        }
    }


    #endregion
}
