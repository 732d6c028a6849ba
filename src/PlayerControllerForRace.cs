/*
 * Drives a racing character. Each Update, a short downward raycast decides whether it is grounded,
 * and that flag gates both jumping and stumbling. When grounded, the Animator's root motion is on.
 * In the air it is off, so the Rigidbody's velocity moves the body. Start must run before anything
 * else, because it caches the Animator and Rigidbody.
 */
using ControlFreak2;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class PlayerControllerForRace : MonoBehaviour
{
    #region Fields

    public float speed;

    Animator animPlayer;

    /// <summary>
    /// The ray starts 0.1 above the position, so the default 0.5 finds ground up to 0.4 below the
    /// transform.
    /// </summary>
    [SerializeField] public float m_GroundCheckDistance = 0.5f;
    public float m_JumpPower = 8;

    private Vector3 m_GroundNormal;
    bool m_IsGrounded;
    Rigidbody m_Rigidbody;


    #endregion
    #region Functions

    #region MonoBehaviour
    void Start()
    {
        animPlayer = GetComponent<Animator>();
        m_Rigidbody = GetComponent<Rigidbody>();
    }

    void Update()
    {
        CheckGroundStatus();

    }
    #endregion


    public void StartRace()
    {
        animPlayer.SetBool("Run", true);
    }

    public void jump()
    {
        if (m_IsGrounded)
        {
            // Keeps the horizontal velocity and replaces only the vertical part with m_JumpPower.
            m_Rigidbody.velocity = new Vector3(m_Rigidbody.velocity.x, m_JumpPower, m_Rigidbody.velocity.z);
            // Cleared at once so another call before the next Update can't jump again. The next
            // raycast recomputes it.
            m_IsGrounded = false;
            animPlayer.applyRootMotion = false;
            animPlayer.SetTrigger("Jump");
        }
    }


    public void Stumble()
    {
        if (m_IsGrounded)
        {
            // Drops any pending Jump trigger so it doesn't fire after the stumble.
            animPlayer.ResetTrigger("Jump");
            animPlayer.SetTrigger("Stumble");
        }
    }
    void CheckGroundStatus()
    {
        RaycastHit hitInfo;
        // 0.1f is a small offset to start the ray from inside the character
        // it is also good to note that the transform position in the sample assets is at the base of the character
        if (Physics.Raycast(transform.position + (Vector3.up * 0.1f), Vector3.down, out hitInfo, m_GroundCheckDistance))
        {
            m_IsGrounded = true;

            animPlayer.applyRootMotion = true;
        }
        else
        {
            m_IsGrounded = false;
            // While airborne, a pending Stumble trigger is dropped so it doesn't play on landing.
            animPlayer.ResetTrigger("Stumble");
            animPlayer.applyRootMotion = false;
        }
    }
    #endregion
}
