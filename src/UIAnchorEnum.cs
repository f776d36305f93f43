/// <summary>
/// Nine UI anchor positions, numbered by declaration order from Bottom as 0 to TopRight as 8.
/// </summary>
public enum UIAnchorEnum
{
    Bottom,
    BottomLeft,
    BottomRight,
    Center,
    Left,
    Right,
    Top,
    TopLeft,
    TopRight,
}
