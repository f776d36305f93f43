/// <summary>
/// Full-screen map panel opened from the mini map; it loads the UIMap resource and shields the rest
/// of the UI while open.
/// </summary>
public class UIMap : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIMap";

    private void Start()
    {
        name = Name;
        InitResource(Name, InitMeshFinish);
    }

    private void InitMeshFinish(bool state)
    {
    }

    public override bool IsShield()
    {
        return true;
    }
}
