/*
 * Action Button Sprites, in the Order of UIManager.ActionButtonSprite
 */
public enum ButtonSpriteType
{
    Default,
    Interact
}
