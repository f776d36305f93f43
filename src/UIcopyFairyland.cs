/*
 * Panel wrapper for the fairyland view. Start loads the "UIFairyland" resource, and when loading
 * finishes it raises CopyMap_RefreshTime, which UIFairyland handles to load its remaining time. It
 * then attaches this panel to the UI root's left anchor.
 */
using UnityEngine;
using SingleInstance;

public class UIcopyFairyland : UIPanelBase<UIPanelControl, UIDataInfoBase> 
{
    private const string Name = "UIFairyland";

	// Use this for initialization
	void Start () 
	{
        name = Name;
	    InitResource(Name, MeshInitOver);
	}

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Returns false for every call.
    /// </summary>
    public override bool IsShield()
    {
        return false;
    }

    private void MeshInitOver(bool b)
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_RefreshTime);
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.Left);
    }
}
