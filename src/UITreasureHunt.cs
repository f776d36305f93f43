/*
 * Panel shell for the treasure hunt. It loads its resource under its own name. On a successful
 * load, and on every `Show`, it raises `TreasueHunt_Show` with `Treasure`, so reopening always
 * starts on the draw view. It blocks the UI beneath it.
 */
using UnityEngine;
using SingleInstance;

public class UITreasureHunt : UIPanelBase<UIPanelControl,UIDataInfoBase>
{
   private const string Name = "UITreasureHunt";

    /// <summary>
    /// Set to true only after the resource load succeeds.
    /// </summary>
    private bool m_init;
    #region 系统函数
    void Start()
    {
        name = Name;
        InitResource(UITreasureHunt.Name, InitComplete);
        
    }

    void InitComplete(bool b)
    {
        if (b)
        {
            m_init = true;
            SingleInstance<UIEventManager>.instance.OnEvent<Treasure_UIType>(UIEventEnum.TreasueHunt_Show, Treasure_UIType.Treasure);
        }
    }
    #endregion

    public override void Show()
    {
        base.Show();
        SingleInstance<UIEventManager>.instance.OnEvent<Treasure_UIType>(UIEventEnum.TreasueHunt_Show, Treasure_UIType.Treasure);
    }

    public override void Hide()
    {
        base.Hide();
    }


    /// <summary>
    /// 是否屏蔽下层ui
    /// </summary>
    /// <returns></returns>
    public override bool IsShield()
    {
        return true;
    }
}
