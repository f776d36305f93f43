/// <summary>
/// MusicDef ids played through AudioPlayHelper.PlaySFX.
/// </summary>
public enum SOUND
{
    UI_STRENGTH_FAILURE,
    UI_STRENGTH_SUCCESS,
}
