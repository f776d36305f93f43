/*
 * Panel for the daily goals screen. It raises Ref_DailyList after its resource loads and before
 * each Show, so UIDailyList and UIPerSilder rebuild from DailyManager.
 */
using UnityEngine;
using SingleInstance;


public class UIDaily : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIDaily";

	// Use this for initialization
	void Start () {
		this.name = Name;
		InitResource(Name, MeshInitOver);
	}
	
	public override bool IsShield()
	{
		return true;
	}
	
	public override void Show()
	{
        UIEventManager.instance.OnEvent(UIEventEnum.Ref_DailyList);
        base.Show();
    }
    
    public override void Hide()
    {
        base.Hide();
    }
    
    private void MeshInitOver(bool b)
    {
        UIEventManager.instance.OnEvent(UIEventEnum.Ref_DailyList);
    }
}
