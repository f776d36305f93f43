/*
 * Drives the seven tabs of the forge window: strengthen, refine, inlay, compound, medal, recast
 * and star-up. Each tab has a button and a panel, and both a button click and OpenThisPanel end in
 * SetFlag. SetFlag first checks that the tab's function is unlocked. If it is, SetFlag returns
 * every button to its unselected look, hides every panel and raises the reset events, then
 * highlights the chosen button, sets the title and shows that panel. Start wires the clicks and
 * subscribes three red-dot handlers that copy equipment flags from the player data to this window
 * and the bottom bar, and OnDestroy removes those handlers again.
 */
using UnityEngine;
using Logic;
using CommonEnum;
using System;
using NetWork;
using Module.Log;
using GameHeader;
using SocialCmd;
using GameSocial;

/// <summary>
/// 功能：熔炉界面功能
/// </summary>
public class ForgeCurrent : MonoBehaviour {
    /// <summary>
    /// 选中背景资源
    /// </summary>
    private const string Back_choose = "1fra_mingchenkuang1";
    /// <summary>
    /// 未选中背景资源
    /// </summary>
    private const string Back_nochoose = "1fra_mingchenkuang2";
    /// <summary>
    /// 未选择锁的资源
    /// </summary>
    private const string lock_nochoose = "1fra_landiandikuang";
    /// <summary>
    /// 选中锁的资源
    /// </summary>
    private const string lock_choose = "1icon_landian";
    /// <summary>
    /// 强化图标资源
    /// </summary>
    private const string Intensify = "icon_zhuangbeiqianghua";
    /// <summary>
    /// 洗练图标资源
    /// </summary>
    private const string Baptize = "icon_zhuangbeixilian";
    /// <summary>
    /// 镶嵌图标资源
    /// </summary>
    private const string Inlay = "icon_baoshixiangqian";
    /// <summary>
    /// 合成图标资源
    /// </summary>
    private const string Compount = "icon_baoshihecheng";
    /// <summary>
    /// 勋章升阶图标资源
    /// </summary>
    private const string Medal = "icon_xunzhangshengjie";
    /// <summary>
    /// 重铸功能资源
    /// </summary>
    private const string Recost = "icon_zhuangbeichongzhu";
    /// <summary>
    /// 升星图标资源
    /// </summary>
    private const string StartUp = "icon_zhuangbeishengxi";
    /// <summary>
    /// 强化按钮
    /// </summary>
    [SerializeField] protected GameObject IntensifyBtn;
    /// <summary>
    /// 洗练按钮
    /// </summary>
    [SerializeField] protected GameObject BaptizeBtn;
    /// <summary>
    /// 镶嵌按钮
    /// </summary>
    [SerializeField] protected GameObject InlayBtn;
    /// <summary>
    /// 合成按钮
    /// </summary>
    [SerializeField] protected GameObject CompountBtn;
    /// <summary>
    /// 勋章按钮
    /// </summary>
    [SerializeField] protected GameObject MedalBtn;
    /// <summary>
    /// 重铸按钮
    /// </summary>
    [SerializeField] protected GameObject RecostBtn;
    /// <summary>
    /// 升星按钮
    /// </summary>
    [SerializeField] protected GameObject StartUpBtn;
    /// <summary>
    /// 强化界面
    /// </summary>
    [SerializeField] protected GameObject IntensifyPanel;
    /// <summary>
    /// 洗练界面
    /// </summary>
    [SerializeField] protected GameObject BaptizePanel;
    /// <summary>
    /// 镶嵌界面
    /// </summary>
    [SerializeField] protected GameObject InlayPanel;
    /// <summary>
    /// 合成界面
    /// </summary>
    [SerializeField] protected GameObject CompountPanel;
    /// <summary>
    /// 勋章界面
    /// </summary>
    [SerializeField] protected GameObject MedalPanel;
    /// <summary>
    /// 重铸界面
    /// </summary>
    [SerializeField] protected GameObject RecostPanel;
    /// <summary>
    /// 升星界面
    /// </summary>
    [SerializeField] protected GameObject StartUpPanel;
    /// <summary>
    /// 标题栏
    /// </summary>
    [SerializeField] protected UILabel Tiatle;
    /// <summary>
    /// 强化红点提示
    /// </summary>
    [SerializeField]
    private GameObject m_IntensifyReminder;
    /// <summary>
    /// 勋章红点提示
    /// </summary>
    [SerializeField]
    private GameObject m_MedalReminder;
    /// <summary>
    /// 升星红点提示
    /// </summary>
    [SerializeField]
    private GameObject m_StartUpReminder;
    /// <summary>
    /// Runs once when the component starts, before any button click can reach EventCallBack.
    /// </summary>
    void Start()
    {               
        // All seven buttons share one handler, and SetFlag tells them apart by comparing the
        // sender with the serialized button fields, so each button reference must be assigned in
        // the inspector.
        UIEventListener.Get(IntensifyBtn).onClick += EventCallBack;
        UIEventListener.Get(BaptizeBtn).onClick += EventCallBack;
        UIEventListener.Get(InlayBtn).onClick += EventCallBack;
        UIEventListener.Get(CompountBtn).onClick += EventCallBack;
        UIEventListener.Get(MedalBtn).onClick += EventCallBack;
        UIEventListener.Get(RecostBtn).onClick += EventCallBack;
        UIEventListener.Get(StartUpBtn).onClick += EventCallBack;

        // Each subscription here is matched by a RemoveEvent call in OnDestroy with the same event
        // id and method, so a handler added here must also be removed there.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.IntensifyReminder, IntensifyReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MedalReminder, MedalReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.StartUpReminder, StartUpReminder);
        // Sets the three red dots from the current player data at once, rather than waiting for
        // the first reminder event to be raised.
        IntensifyReminder();
        MedalReminder();
        StartUpReminder();
    }

    /// <summary>
    /// Undoes the three AddEvent calls from Start, using the same event ids and handler methods so
    /// the manager can match and drop them.
    /// </summary>
    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.IntensifyReminder, IntensifyReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MedalReminder, MedalReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.StartUpReminder, StartUpReminder);
    }

    void Update()
    {

    }

    /// <summary>
    /// 打开显示的界面
    /// </summary>
    /// <param name="index">界面索引1.强化2.洗练3.镶嵌4.合成5.勋章6.重铸7.升星</param>
    public void OpenThisPanel(int index)
    {
        // Maps 1 strengthen, 2 refine, 3 inlay, 4 compound, 5 medal, 6 recast and 7 star-up to
        // their buttons. Every test is an exact equality, so their order has no effect. For
        // example, index 4 selects CompountBtn. Any value outside 1 to 7 does nothing and leaves
        // the current tab as it is.
        if (index == 1)
        {
            // Goes through SetFlag like a click does, so opening a tab from code still respects
            // the unlock check.
            SetFlag(IntensifyBtn);
        }
        else if (index == 2)
        {
            SetFlag(BaptizeBtn);
        }
        else if (index == 3)
        {
            SetFlag(InlayBtn);
        }
        else if (index == 5)
        {
            SetFlag(MedalBtn);
        }
        else if (index == 6)
        {
            SetFlag(RecostBtn);
        }
        else if (index == 4)
        {
            SetFlag(CompountBtn);
        }
        else if (index == 7)
        {
            SetFlag(StartUpBtn);
        }
    }

    /// <summary>
    /// 关闭此界面
    /// </summary>
    public void Close()
    {
        // Closes the UIForge window with the CenterScaleBigNomal style, then clears the bottom
        // flag on the root instance and raises BottomBtns with false and a null callback.
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIForge>(PanelShowStyle.CenterScaleBigNomal);
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, null);
    }

    /// <summary>
    /// 事件回调
    /// </summary>
    /// <param name="sender"></param>
    void EventCallBack(GameObject sender)
    {
        // A click runs exactly the same selection path as OpenThisPanel.
        SetFlag(sender);
    }

    /// <summary>
    /// 刷新按钮显示
    /// </summary>
    /// <param name="sender"></param>
    void SetFlag(GameObject sender)
    {
        // Unlock gate: if the tab's function type is still locked, it shows the name of the
        // unlocking task and returns before any visual change, so the previous selection and panel
        // stay visible. Compound and recast are gated by Gem_Fun, the same type as inlay.
        if (sender.Equals(IntensifyBtn))
        {
            if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(Function_Type.Strong_Fun))
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(Function_Type.Strong_Fun);
                return;
            }
        }
        else if (sender.Equals(BaptizeBtn))
        {
            // Refine is gated by Refine_Fun.
            if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(Function_Type.Refine_Fun))
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(Function_Type.Refine_Fun);
                return;
            }
        }
        else if (sender.Equals(InlayBtn))
        {
            if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(Function_Type.Gem_Fun))
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(Function_Type.Gem_Fun);
                return;
            }
        }
        else if (sender.Equals(CompountBtn))
        {
            if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(Function_Type.Gem_Fun))
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(Function_Type.Gem_Fun);
                return;
            }
        }
        else if (sender.Equals(RecostBtn))
        {
            if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(Function_Type.Gem_Fun))
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(Function_Type.Gem_Fun);
                return;
            }
        }
        else if (sender.Equals(StartUpBtn))
        {
            // Star-up is gated by Equipment_Star.
            if(!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(Function_Type.Equipment_Star))
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(Function_Type.Equipment_Star);
                return;
            }
        }
        else
        {
            // MedalBtn is the only button not tested above, so it lands here and is gated by
            // Medal_Fun. Any other object passed in also ends up here.
            if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(Function_Type.Medal_Fun))
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(Function_Type.Medal_Fun);
                return;
            }
        }



        ///整个界面按钮红色背景
        IntensifyBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_nochoose;
        // Reset step: every button is first set to the unselected background, so that after the
        // highlight below exactly one button looks selected, whichever tab was active before.
        BaptizeBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_nochoose;
        InlayBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_nochoose;
        CompountBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_nochoose;
        MedalBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_nochoose;
        RecostBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_nochoose;
        StartUpBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_nochoose;

        //锁
        IntensifyBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_nochoose;
        // The "lock" child of every button is switched to the unselected sprite.
        BaptizeBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_nochoose;
        InlayBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_nochoose;
        CompountBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_nochoose;
        MedalBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_nochoose;
        RecostBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_nochoose;
        StartUpBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_nochoose;

        // The NGUI MakePixelPerfect call resizes each lock sprite to the native size of its new
        // image, because the selected and unselected lock sprites are swapped on the same widget.
        IntensifyBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
        BaptizeBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
        InlayBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
        CompountBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
        MedalBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
        RecostBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
        StartUpBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();


        // The label gradient is turned off on every button here and turned back on only for the
        // chosen one.
        IntensifyBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = false;
        BaptizeBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = false;
        InlayBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = false;
        CompountBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = false;
        MedalBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = false;
        RecostBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = false;
        StartUpBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = false;
        // Every panel is hidden before the chosen one is shown, so switching tabs never leaves two
        // panels active at once.
        IntensifyPanel.SetActive(false);
        BaptizePanel.SetActive(false);
        InlayPanel.SetActive(false);
        CompountPanel.SetActive(false);
        MedalPanel.SetActive(false);
        RecostPanel.SetActive(false);
        StartUpPanel.SetActive(false);
        // These reset events are raised on every successful switch, including a switch to the tab
        // that is already selected. The compound event carries the argument true. No reset event
        // is raised for the medal panel, which is refreshed through ShowMedalPanel instead.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GemInlayItemRecaver);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.GemCompoundRecaver, true);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipIntensifyRecaver);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipBaptizeRecaver);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipRecostRecaver);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipUpStartRecaver);
        // Highlight step: the chosen button gets the selected background, lock sprite and label
        // gradient, the title is set from a language entry, and the matching panel is activated.
        if (sender.Equals(IntensifyBtn))
        {
            IntensifyBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_choose;
            IntensifyBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_choose;
            IntensifyBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
            IntensifyBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = true;
            Tiatle.text = Helpers.Language(40030);
            IntensifyPanel.SetActive(true);
        }
        else if (sender.Equals(BaptizeBtn))
        {
            BaptizeBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_choose;
            BaptizeBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_choose;
            BaptizeBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
            BaptizeBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = true;
            Tiatle.text = Helpers.Language(40031);
            BaptizePanel.SetActive(true);
            // EquipBaptizeRecaver was already raised above while the panel was still inactive. It
            // is raised again here after BaptizePanel has been activated.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipBaptizeRecaver);
        }
        else if (sender.Equals(InlayBtn))
        {
            InlayBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_choose;
            InlayBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_choose;
            InlayBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
            InlayBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = true;
            Tiatle.text = Helpers.Language(40032);
            InlayPanel.SetActive(true);
        }
        else if (sender.Equals(CompountBtn))
        {
            CompountBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_choose;
            CompountBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_choose;
            CompountBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
            CompountBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = true;
            Tiatle.text = Helpers.Language(40034);
            CompountPanel.SetActive(true);
        }
        else if (sender.Equals(MedalBtn))
        {
            MedalBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_choose;
            MedalBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_choose;
            MedalBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
            MedalBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = true;
            // The medal title comes from a different language entry range than the other tabs.
            Tiatle.text = Helpers.Language(30103);
            MedalPanel.SetActive(true);
            // Unlike the other tabs, the medal panel is filled by an explicit ShowMedalPanel call
            // made after the panel becomes active.
            MedalPanel.GetComponent<UIMedal>().ShowMedalPanel();
        }
        else if(sender.Equals(StartUpBtn))
        {
            StartUpBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_choose;
            StartUpBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_choose;
            StartUpBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
            StartUpBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = true;
            // The star-up tab is highlighted the same way as the others, with its own title entry.
            Tiatle.text = Helpers.Language(30410);
            StartUpPanel.SetActive(true);
        }
        else
        {
            // Reached for RecostBtn, which is the only button not tested in this chain.
            RecostBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = Back_choose;
            RecostBtn.transform.FindChild("lock").GetComponent<UISprite>().spriteName = lock_choose;
            RecostBtn.transform.FindChild("lock").GetComponent<UISprite>().MakePixelPerfect();
            RecostBtn.transform.FindChild("Label").GetComponent<UILabel>().applyGradient = true;
            Tiatle.text = Helpers.Language(40042);
            RecostPanel.SetActive(true);
        }
    }

    /// <summary>
    /// 强化装备红点提示
    /// </summary>
    private void IntensifyReminder()
    {
        // Reads the HavCanIncreaseEquip flag from the player's equipment data. The same value
        // drives this window's strengthen dot and is forwarded to the bottom bar as
        // EquipIntensify, which keeps the two dots in step. It runs once from Start and again each
        // time IntensifyReminder is raised.
        m_IntensifyReminder.SetActive(Helpers.playerData.m_equips. HavCanIncreaseEquip);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.EquipIntensify, Helpers.playerData.m_equips.HavCanIncreaseEquip);
    }
    /// <summary>
    /// 勋章装备红点提示
    /// </summary>
    private void MedalReminder()
    {
        // Same pattern for medals: HavCanUpMedal sets the local dot and is sent to the bottom bar
        // under the Medal type.
        m_MedalReminder.SetActive(Helpers.playerData.m_equips.HavCanUpMedal);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Medal, Helpers.playerData.m_equips.HavCanUpMedal);
    }
    /// <summary>
    /// 星级装备红点提示
    /// </summary>
    private void StartUpReminder()
    {
        // Same pattern for star-up: HavCanUpStart sets the local dot and is forwarded as
        // EquipLStart, so the bottom bar and this window show the same state.
        m_StartUpReminder.SetActive(Helpers.playerData.m_equips.HavCanUpStart);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.EquipLStart, Helpers.playerData.m_equips.HavCanUpStart);
    }
}
