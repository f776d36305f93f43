/*
 * The UISocial window. It loads its resource under a fixed name and raises SocialShow once loading
 * succeeds and each time the window is shown. It raises SocialHide when the window is hidden.
 */
using UnityEngine;

public class UISocial : UIPanelBase<UIPanelControl,UIDataInfoBase> {
    private const string Name = "UISocial";
	void Start () {
        this.name = Name;
        // SocialShow fires only when the resource load reports success.
        InitResource(Name,  delegate(bool state){
            if (state) {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SocialShow);
            }
        });
	}
	public override void Show()
	{
        // The object is activated before base.Show and before the event, so the listeners in
        // SocialPanel are active.
        gameObject.SetActive(true);
        base.Show();
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SocialShow);
    }
	
	public override void Hide()
	{
        base.Hide();
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SocialHide);
    }
	
	/// <summary>
	/// Always reports true for IsShield.
	/// </summary>
	public override bool IsShield()
	{
		return true;
	}
}
