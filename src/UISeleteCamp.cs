/*
 * Wraps the camp selection panel, loading the "UISeleteCamp" resource and adding nothing to the
 * base show and hide.
 */
using ProtoNetWorkMessage;
public class UISeleteCamp : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UISeleteCamp";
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
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void MeshInitOver(bool b)
    {
     
    }
}
