/*
 * Input Device found by TapManager
 */
public enum Device
{
    DeskTop,
    Mobile
}
