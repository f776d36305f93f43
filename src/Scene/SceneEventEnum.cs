/*
 * Scene events numbered implicitly from 0 (Camera_Shake) to 16 (LoadMapOver). Adding a member
 * anywhere but the end shifts the value of every member after it.
 */
namespace Scene
{
    public enum SceneEventEnum
    {
        Camera_Shake,
        Camera_Zoom,
        Camera_Gray,
        StopJoyControl,
        StopSkillControl,
        PosionControl,
        StartJoyControl,
        StartSkillControl,
        SceneChoiceRole_Animation_Over,
        SceneChoiceRole_Animation_Start,
        SceneChange,
        SceneChangeOver,
        ShowPlayerTypeChange,
        SeleteCharacterChange,
        MoveInPortal,
        ShowPlayerMesh,
        LoadMapOver,
    }
}
