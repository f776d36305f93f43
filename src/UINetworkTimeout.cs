/*
 * A panel that sets its object name and loads its resource with no completion callback.
 */
using UnityEngine;

/// <summary>
/// 网络超时界面
/// </summary>
public class UINetworkTimeout : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "NetworkTimeout";

    void Start()
    {
        name = Name;
        InitResource(name, null);
    }
}
