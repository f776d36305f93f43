using UnityEngine;
using SingleInstance;

/// <summary>
/// 轮回失败.
/// </summary>
public class UIPurgatoryFail : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    /// <summary> UI名称. </summary>
    private const string Name = "UIPurgatoryFail";

    /// <summary> 生成. </summary>
    private void Start()
    {
        this.name = Name;
        // Loads the prefab asynchronously; the init event fires only if loading succeeded.
        InitResource(Name, InstantiateComplete);
    }

    /// <summary> 实例化完成. </summary>
    /// <param name="state"> 状态. </param>
    private void InstantiateComplete(bool state)
    {
        if (state)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.PurgatoryFailInit);
        }
    }

    /// <summary> 显示. </summary>
    public override void Show()
    {
        base.Show();

        // Also raises init when an already loaded panel is shown again, which restarts the
        // countdown and slide.
        UIEventManager.instance.OnEvent(UIEventEnum.PurgatoryFailInit);
    }
}
