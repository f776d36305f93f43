/*
 * Wraps the rescue notice panel, loading the "UICampKillTip" resource and raising CampKill_Ref
 * both when it shows and once the resource has loaded. Each raise makes UICampKillTIpsControl pop
 * and show another notice.
 */
using ProtoNetWorkMessage;
using UnityEngine;

public class UICampKillTips : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UICampKillTip";
    private void Start()
    {
        name = Name;
        InitResource(Name, MeshInitOver);
    }

    public override bool IsShield()
    {
        return false;
    }

    public override void Show()
    {
        UIEventManager.instance.OnEvent(UIEventEnum.CampKill_Ref);
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void MeshInitOver(bool b)
    {
        UIEventManager.instance.OnEvent(UIEventEnum.CampKill_Ref);
    }
}
