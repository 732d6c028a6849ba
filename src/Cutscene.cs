/*
 * Cutscenes, in the Order of TimelineManager.Custscens
 */
public enum Cutscene
{
    Intro,
    Ending
}
