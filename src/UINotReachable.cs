/*
 * A panel that sets its object name and loads its resource; the completion callback Complete does
 * nothing.
 */
using UnityEngine;

/// <summary>
/// 无法连接到服务器界面
/// </summary>
public class UINotReachable : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "NotReachable";

    void Start()
    {
        name = Name;
        InitResource(Name, Complete);
    }

    //当资源加载完成时执行
    void Complete(bool state)
    {
    }
}
