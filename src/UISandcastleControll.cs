/*
 * Loads the "UISandcastle" resource in Start. When loading succeeds, it sends the open message,
 * sets bo, and registers the child UISandcastle's OnShow for Guild_ShabakeOpen. From then on, each
 * Show sends the open message again before showing the panel.
 */
using UnityEngine;

public class UISandcastleControll : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "UISandcastle";
    UISandcastle m_sandcastle;
    public override void Show()
    {
        // bo is false until the resource has loaded, so the first Show sends nothing;
        // InitResourceOver sends instead.
        if (bo)
        {
            SendOpenMsg();
        }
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

    private bool bo=false;
    // Use this for initialization
    void Start()
    {
        name = Name;
        InitResource(Name, InitResourceOver);
    }

    void InitResourceOver(bool b)
    {
        if (b)
        {
            SendOpenMsg();
            bo = true;
            // A failure here, such as a missing UISandcastle child, is swallowed silently.
            try
            {
                m_sandcastle = GetComponentInChildren<UISandcastle>();
                SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_ShabakeOpen, m_sandcastle.OnShow);
            }
            catch (System.Exception)
            {
            }
        }
    }

    void SendOpenMsg()
    {
        SingleInstance.SingleInstance<GuildInfo>.instance.SendOpenShabakeMsg();
    }
}
