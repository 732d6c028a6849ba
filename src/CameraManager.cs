/*
 * Switches between the player-driven orbit camera and a scripted focus mode. While focus is on,
 * Update moves the gameplay camera toward a point one unit in front of the target plus
 * FollowOffset, and aims it at the target plus LookAtOffset. Turning focus on disables the orbit
 * camera, its wall-clip guard and the on-screen controls. Init must run before Focus, because
 * Focus uses the cached UI.
 */
using StylizedWater;
using UnityEngine;

public class CameraManager : MonoBehaviour
{

    // Create Singletone Instance of class
    private static CameraManager _Instance;
    public static CameraManager Instance { get { return _Instance; } }

    [Header("<-----Target---->")]
    public Transform Target;
    public Vector3 FollowOffset;
    public Vector3 LookAtOffset;

    [Header("<-----Cameras---->")]
    public OrbitCamera MainCamera;
    public UnityStandardAssets.Cameras.ProtectCameraFromWallClip WallProtector;
    public Camera GamePlayCamera;
    private bool focus;
    private UIManager UI;
    private GameManager gameManager;
    private Vector3 GamePlayerCameraLocalPosition;
    void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }

    public void Init()
    {
        UI = UIManager.Instance;
        gameManager = GameManager.Instance;
        GamePlayerCameraLocalPosition = GamePlayCamera.transform.localPosition;
    }

    void Update()
    {
       CameraMovement();
    }

    
    void CameraMovement()
    {
        // With focus off, the orbit camera drives the view and nothing is done here.
        if (!focus)
        {
            return;
        }
        // Lerping by deltaTime × 7 closes about 7 × deltaTime of the remaining gap each frame,
        // roughly 12% at 60 fps, which gives a smoothed follow.
        GamePlayCamera.transform.position = Vector3.Lerp(GamePlayCamera.transform.position, Target.transform.forward + Target.position + FollowOffset, Time.deltaTime * 7f);

        GamePlayCamera.transform.LookAt(Target.position + LookAtOffset);
    }
    public void SetCameraRotationAndPosition(Transform t)
    {
        MainCamera.transform.SetPositionAndRotation(t.position, t.rotation);
    }
    public void SetTarget(Transform t)
    {
        Target = t;
    }

    public void SetMainCameraTarget(Transform t)
    {
        MainCamera.SetTarget(t);
    }
    public void Focus(bool isFocus)
    {
        focus = isFocus;
        MainCamera.enabled = !isFocus;
        WallProtector.enabled = !isFocus;
        UI.Controls.SetActive(!isFocus);
    }

    /// <summary>
    /// Target is only read while focus is on, so passing null when switching focus off is accepted.
    /// </summary>
    public void FocusThis(bool focus, Transform target)
    {
        SetTarget(target);
        Focus(focus);
    }
}
