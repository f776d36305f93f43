using UnityEngine;
using SingleInstance;

/// <summary>
/// 轮回结束.
/// </summary>
public class UIPurgatorySuccess : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    /// <summary> UI名称. </summary>
    private const string Name = "UIPurgatorySuccess";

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
            UIEventManager.instance.OnEvent(UIEventEnum.PurgatorySuccessInit);
        }
    }

    /// <summary> 显示. </summary>
    public override void Show()
    {
        base.Show();

        // Also raises init when an already loaded panel is shown again, which rebuilds rewards and
        // restarts the countdown.
        UIEventManager.instance.OnEvent(UIEventEnum.PurgatorySuccessInit);
    }
}
