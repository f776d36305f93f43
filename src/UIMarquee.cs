/*
 * Panel that loads the Marquee prefab. Once loading succeeds, it raises BLL_UI_MarqueeFlush so
 * Marquee starts showing messages that are already queued.
 */
using UnityEngine;

public class UIMarquee : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    /// <summary>
    /// 这个gameobject名字和这个prefab名字一样
    /// </summary>
    private const string Name = "Marquee";

    // Use this for initialization
    protected void Start()
    {
        base.name = Name;
        InitResource(Name, InstantiateComplete);
    }

    private void InstantiateComplete(bool state)
    {
        if(state)
        {
            /// 触发刷新
            UIEventManager.instance.OnEvent(UIEventEnum.BLL_UI_MarqueeFlush);
        }
    }
}
