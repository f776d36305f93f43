/// <summary>
/// Hint sprite indices zero to three: two revive, two colour.
/// </summary>
public enum UICommonHintSprite
{
    ReviveRed = 0,
    ReviveGreen = 1,
    Color_Green = 2,
    Color_Yellow = 3
}
