/*
 * Loads the arena panel's resources and asks the server for arena data whenever the panel is
 * shown. The first request goes out from the load callback, and bo lets later Show calls send it
 * without waiting for the load.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;

public class UIArena : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIArena";

    private bool bo = false;

    void Start()
    {
        name = Name;
        InitResource(Name, InitResourceOver);
    }

    public override void Show()
    {
        if(bo)
        SendOpenMsg();
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override bool IsShield()
    {
        return true;
    }

    private void InitResourceOver(bool b)
    {
        if (b)
        {
            SendOpenMsg();
            bo = true; 
        }
    }

    private void SendOpenMsg()
    {
        //信息上载
        c2gs_open_arena lopenMsg = new c2gs_open_arena();

        SingleInstance<MapServer>.instance.Send(lopenMsg, GameCode.cmd_c2gs_open_arena);
    }
}
