/*
 * Shows or hides the discount entry button in response to UI events, and hides its reminder marker
 * when DiscountRemind fires; both handlers are registered in Start and removed in OnDestroy.
 */
using UnityEngine;

public class UIDiscountBtnRemind : MonoBehaviour
{
    #region 成员字段

    [SerializeField] private GameObject m_reminder;
    [SerializeField] private UIGrid m_Grid;

    #endregion




    #region 消息系统

    private void Start()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.DiscountRemind, RefreshRemind);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.DiscountBtnRefresh, DiscountBtnState);

        // Applies the current open state right away rather than waiting for the first
        // DiscountBtnRefresh event.
        DiscountBtnState(SingleInstance.SingleInstance<DiscountManager>.instance.BDiscountIsOpen);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.DiscountRemind, RefreshRemind);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.DiscountBtnRefresh, DiscountBtnState);
    }

    #region 显示方法


    private void RefreshRemind()
    {
        m_reminder.SetActive(false);
    }


    #endregion

    #endregion


    /// <summary>
    /// 按钮状态
    /// </summary>
    /// <param name="b"></param>
    private void DiscountBtnState(bool b)
    {
        gameObject.SetActive(b);
        // Asks the grid to lay its children out again on its next update, since this button's
        // visibility just changed.
        m_Grid.repositionNow = true;
    }
}
