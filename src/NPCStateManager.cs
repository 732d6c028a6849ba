using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * This Script is Used to Mainanig states of Different NPC
 */
public class NPCStateManager : MonoBehaviour
{
    public bool isPlayer;

    public Actions Action;

    Animator m_Animator;

    Queue<Transform> actionPositons = new Queue<Transform>();
    Queue<Actions> actions = new Queue<Actions>();
    private void Start()
    {
        Init();
    }

    private void Init()
    {
        m_Animator = GetComponent<Animator>();

        if (!isPlayer)
            StartCoroutine(NextAnimation((int)Action));
    }

    public void PositionAndRotaionSet(Transform t)
    {
        StartCoroutine(PositionAndRotaionSetIEnumerator(t));
    }

    private IEnumerator PositionAndRotaionSetIEnumerator(Transform t)
    {
        m_Animator.applyRootMotion = false;
        yield return new WaitForSeconds(0.1f);
        transform.SetPositionAndRotation(t.position, t.rotation);
        yield return new WaitForSeconds(1f);
        m_Animator.applyRootMotion = true;
    }

    public void AnimationState(NPCState state)
    {
        actions.Clear();
        actionPositons.Clear();

        foreach (Actions ac in state.actions)
        {
            actions.Enqueue(ac);
        }

        foreach (Transform t in state.ActionPosition)
        {
            actionPositons.Enqueue(t);
        }
    }
    /// <summary>
    /// This Function is Called When Player Trigger Is On so Trigger to next State
    /// </summary>
    public void ChangeState()
    {
        // Stop States After Triggering again from FirstState to Second one
        StopAllCoroutines();


        if (actions.Count == 0)
        {
            EndState();
        }
        // Trying to Get Every time position from queue
        if (actionPositons.Count != 0)
        {

            Transform t = actionPositons.Dequeue();
            PositionAndRotaionSet(t);
        }
        if (actions.Count == 0)
            return;




        if (m_Animator)
        {
            Action = actions.Dequeue();

            StartCoroutine(NextAnimation((int)Action));
        }
    }
    /// <summary>
    /// This Function is Called When Player Trigger Is On And All Animations are Over The End State is Called
    /// </summary>
    public void EndState()
    {
        if (m_Animator)
        {
            m_Animator.SetBool("Action", false);
        }
    }
    /// <summary>
    /// This Function is Called Inside ChangeState()
    /// </summary>
    IEnumerator NextAnimation(int action)
    {
        if (m_Animator.GetInteger("ActionType") == action)
        {
            yield break;
        }

        m_Animator.SetBool("Action", false);
        yield return new WaitForSeconds(.1f);
        m_Animator.SetBool("Action", true);

        m_Animator.SetInteger("ActionType", action);

        yield return new WaitForSeconds(.5f);
    }
}
