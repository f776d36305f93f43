/// <summary>
/// Shell of the sign-in panel: once its resource loads, and again on every Show, it raises
/// SignIn_Init so the SignIn view rebuilds its slots from SIDM; IsShield returns true.
/// </summary>
public class UISignIn : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    //名称
    private const string Name = "UISignIn";

    private void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }

    /// <summary>
    /// 实例化完成
    /// </summary>
    private void InstantiateComplete(bool isComplete)
    {
        if (isComplete)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SignIn_Init);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SignIn_Init);
    }

    public override bool IsShield()
    {
        return true;
    }
}
