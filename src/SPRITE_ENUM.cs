/// <summary>
/// SpriteDef ids (Helpers.SpriteName).
/// </summary>
public enum SPRITE_ENUM
{
    DIAMOND = 8,
}
