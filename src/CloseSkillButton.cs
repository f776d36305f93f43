/*
 * Close handler for the skill panel, wired to this object's click in Start. It closes UISkill,
 * reopens the shop when Helpers.IsOpenBookShop is set and then clears that flag, refreshes the
 * skill bottom reminder, and resets UISkill.m_rowIndex to 1 and the bottom-button state.
 */
using UnityEngine;

public class CloseSkillButton : MonoBehaviour
{
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = Close;
    }

    private void Close(GameObject go)
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISkill>(PanelShowStyle.CenterScaleBigNomal);

        //判断是否打开书店 ，打开的话就打开书店界面
        if (SingleInstance.SingleInstance<Helpers>.instance.IsOpenBookShop)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, null);
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIShop>(PanelShowStyle.Nomal);
            SingleInstance.SingleInstance<Helpers>.instance.IsOpenBookShop = false;
        }

        // The reminder is recomputed from TipsManager.HavCanSkillUp on every close, not only on
        // the book-shop path.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Skill, SingleInstance.SingleInstance<TipsManager>.instance.HavCanSkillUp);

        UISkill.m_rowIndex = 1;
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, null);
    }
}
