using UnityEngine;
/*
 * This Script is Used to Trigger Actions On NPCs
 */
public class NPCActionTrigger : MonoBehaviour
{
    public NPCState state;
    private void OnEnable()
    {
        Init();
    }

    private void Init()
    {
        if (!state.Actor)
        {
            Debug.LogError("There is NPC Manager Attached");
            return;
        }

        state.Actor.AnimationState(state);
    }


  
    /// <summary>
    /// This Function is Called When Player Trigger Is On
    /// </summary>
    public void TriggerAction()
    {
        if (!state.Actor)
        {
            Debug.LogError("There is NPC Manager Attached");
            return;
        }

        state.Actor.ChangeState();
    }
    /// <summary>
    /// This Function is Called When Player Trigger Is On and Repeating States again
    /// </summary>
    public void TriggerActionRepeat()
    {
        Init();
        TriggerAction();
    }
    /// <summary>
    /// This Function is Called When Preferes State is Ended.
    /// </summary>
    public void EndState()
    {
        if (!state.Actor)
        {
            Debug.LogError("There is NPC Manager Attached");
            return;
        }
        print("Ho ja khatam bootni");
        state.Actor.EndState();
    }
}
