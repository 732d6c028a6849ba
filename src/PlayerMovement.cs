using UnityEngine;

/*
 * Moves and Turns the Player by the Input of PlayerInput
 */
public class PlayerMovement : MonoBehaviour
{
    #region Fields
    public float m_MoveSpeed = 4f;
    [SerializeField] public float m_GroundCheckDistance = 0.5f;
    public float m_JumpPower = 8;

    Animator m_Animator;
    Rigidbody m_Rigidbody;
    bool m_IsGrounded;
    #endregion

    #region Functions
    void Start()
    {
        m_Animator = GetComponent<Animator>();
        m_Rigidbody = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Called every FixedUpdate by PlayerInput. move is world relative, its length the speed from 0 to 1.
    /// </summary>
    public void Move(Vector3 move, bool crouch, bool jump)
    {
        CheckGroundStatus();
        if (move != Vector3.zero)
        {
            transform.LookAt(transform.position + move);
        }
        m_Rigidbody.MovePosition(transform.position + move * m_MoveSpeed * Time.deltaTime);

        m_Animator.SetFloat("Forward", move.magnitude);
        m_Animator.SetBool("Crouch", crouch);
        m_Animator.SetBool("OnGround", m_IsGrounded);

        if (jump && m_IsGrounded && !crouch)
        {
            m_Rigidbody.velocity = new Vector3(m_Rigidbody.velocity.x, m_JumpPower, m_Rigidbody.velocity.z);
            m_IsGrounded = false;
            m_Animator.applyRootMotion = false;
            m_Animator.SetTrigger("Jump");
        }
    }

    void CheckGroundStatus()
    {
        RaycastHit hitInfo;
        // 0.1f is a small offset to start the ray from inside the character
        m_IsGrounded = Physics.Raycast(transform.position + (Vector3.up * 0.1f), Vector3.down, out hitInfo, m_GroundCheckDistance);
        m_Animator.applyRootMotion = m_IsGrounded;
    }
    #endregion
}
