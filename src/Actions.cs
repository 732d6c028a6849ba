/*
 * Actions of NPCs, the Animator's "ActionType"
 */
public enum Actions
{
    Idle,
    Sit,
    Talk
}
