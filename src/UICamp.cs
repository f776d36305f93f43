/*
 * Wraps the camp panel, loading the "UICamp" resource and raising Camp_Ref so that
 * UICampMeshControl refreshes its contents.
 */
using ProtoNetWorkMessage;
public class UICamp : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UICamp";
    private void Start()
    {
        name = Name;
        InitResource(Name, MeshInitOver);
    }

    public override bool IsShield()
    {
        return true;
    }

    public override void Show()
    {
        // Raised before base.Show so the contents are refreshed before they appear.
        UIEventManager.instance.OnEvent(UIEventEnum.Camp_Ref);
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void MeshInitOver(bool b)
    {
        // Also raised once the resource has loaded, because the listeners are only registered once
        // the mesh exists.
        UIEventManager.instance.OnEvent(UIEventEnum.Camp_Ref);
    }
}
