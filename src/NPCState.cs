using UnityEngine;

/*
 * This Script is Used to Mainanig states of Different NPC
 */

[System.Serializable]
public class NPCState
{
    public NPCStateManager Actor;
    public Actions[] actions;
    public Transform[] ActionPosition;
    public bool repeatLastState;
}
