/*
 * Panel shell for the recharge ranking. It loads its resource under its own type name, does
 * nothing after loading, and returns true from IsShield.
 */
using UnityEngine;

public class UIRechargeRanking : UIPanelBase<UIPanelControl, UIDataInfoBase>
{

    void Start()
    {
        name = GetType().Name;
        InitResource(name, InstantiateComplete);
    }

    void InstantiateComplete(bool state)
    {
       if(state)
            {
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public override bool IsShield()
    {
        return true;
    }
}
