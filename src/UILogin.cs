/*
 * On Start, names the login panel, loads its resource and opens the login service connection. The
 * load callback adds ChangeScale once instantiation succeeds.
 */
using UnityEngine;

public class UILogin : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "UILogin";

    void Start()
    {
        this.name = Name;
        InitResource(Name, InstantiateComplete);
        NetworkHelper.LoginServiceConnection();
    }

    public override void Show()
    {

    }

    void InstantiateComplete(bool state)
    {
        if (state)
        {
            gameObject.AddComponent<ChangeScale>();
        }
    }
}
