/*
 * Customer-service panel wrapper: on Start it takes the name UIVIPService and loads the resource
 * of that name. Show and Hide only defer to the base panel, and IsShield always returns true.
 */
using UnityEngine;

/// <summary>
/// 联系客服
/// </summary>
public class UIVIPService : UIPanelBase<UIPanelControl, UIDataInfoBase> 
{
    const string Name = "UIVIPService";

    void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }

    void InstantiateComplete(bool state)
    {
        if (state)
        {
            

        }
    }


    public override void Show()
    {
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

}
