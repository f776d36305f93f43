/*
 * Drives the right-anchored HUD block: two quick-item buttons, the auto-fight toggle and the
 * button that cycles the focus target. Each quick slot holds an item definition, loaded from
 * settings or set by event. It shows that item's icon and the stack count summed from the bag. On
 * click it sends a use-item request for the first matching stack while a mask counts down a
 * cooldown. Update keeps the focus manager's main role and button state current, and refreshes its
 * focus list every three seconds while the switch button shows. A static instance lets other code
 * set the auto-fight and switch buttons.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using Common.Pool.Unity;
using SingleInstance;
using GUIHelper;
using Scene;
using RoleAutoAction;

public class RightButton : MonoBehaviour
{
	/// <summary>
	/// Tick period of the cooldown task in seconds. The mask loses INTERVALTIME / m_time each tick,
	/// so it empties in about m_time seconds.
	/// </summary>
	const float INTERVALTIME = 0.02f;
	[SerializeField]
	[UnityEngine.Range(0.01f, 30)]
	private float m_time = 3;

	[TooltipAttribute("快捷键1")]
	[SerializeField]
	private UIButton m_button1;
	[TooltipAttribute("图标1")]
	[SerializeField]
	private UISprite m_sprite1;
	[TooltipAttribute("模子遮罩1")]
	[SerializeField]
	private UISprite m_model1;
	[TooltipAttribute("快捷道具1堆叠数量")]
	[SerializeField]
	private UILabel m_number1;

	[TooltipAttribute("快捷键2")]
	[SerializeField]
	private UIButton m_button2;
	[TooltipAttribute("图标2")]
	[SerializeField]
	private UISprite m_sprite2;
	[TooltipAttribute("模子遮罩2")]
	[SerializeField]
	private UISprite m_model2;
	[TooltipAttribute("快捷道具2堆叠数量")]
	[SerializeField]
	private UILabel m_number2;

	/// <summary>
	/// Running cooldown task for each slot; each task removes itself in its completion callback.
	/// </summary>
	private TimeTask m_event1;
	private TimeTask m_event2;

	private ItemDef m_def1;
	private ItemDef m_def2;

	/// <summary>
	/// Bag position of the last used consumable with detail type 2, recorded when such an item is
	/// sent.
	/// </summary>
	public int m_packagePos;

    /// <summary>
    /// Set in Awake. The static button helpers below read it, so they need an instance that has
    /// already awakened.
    /// </summary>
    public static RightButton g_this;

    /// <summary>
    /// Set by the PosionControl scene event; while it is true, both quick buttons ignore clicks.
    /// </summary>
    public bool m_stopControl = false;

    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<QuickIndex_Type, Item>(UIEventEnum.BLL_UI_SetQuickItem, BLL_UI_SetQuickItem);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.BLL_UI_UpdateQuickItemNumber, BLL_UI_UpdateQuickItemNumber);
        SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent<bool>(SceneEventEnum.PosionControl,StopControl);
        g_this = this;
    }

    void Start()
    {
		SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.Right);
        // Each slot starts cleared. A missing definition leaves the icon and count empty, while a
        // found one shows its bag icon and current stack total.
        m_def1 = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne);
        m_model1.fillAmount = 0;
        m_sprite1.spriteName = string.Empty;
        m_number1.text = string.Empty;
        if (m_def1 != null)
        {
            m_sprite1.spriteName = m_def1.m_bagicon;
            m_number1.text = GetPileNumber(m_def1.m_id).ToString();
        }
        
        m_def2 = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo);
        m_model2.fillAmount = 0;
        m_sprite2.spriteName = string.Empty;
        m_number2.text = string.Empty;
        if (m_def2 != null)
        {
            m_sprite2.spriteName = m_def2.m_bagicon;
            m_number2.text = GetPileNumber(m_def2.m_id).ToString();
        }
    }
	
    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<QuickIndex_Type, Item>(UIEventEnum.BLL_UI_SetQuickItem, BLL_UI_SetQuickItem);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.BLL_UI_UpdateQuickItemNumber, BLL_UI_UpdateQuickItemNumber);
        SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent<bool>(SceneEventEnum.PosionControl, StopControl);
    }
    /// <summary>
    /// Countdown to the next focus list refresh. It keeps falling while the switch button is
    /// hidden, so the first frame after the button shows triggers a refresh at once.
    /// </summary>
    float UPDATETIME = 3f;
    void Update()
    {
        // Hands the main character's controller to the focus manager once that controller exists;
        // this check repeats every frame until it is set.
        if (SingleInstance.SingleInstance<FocusManager>.instance.m_mainRole == null
            && SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null)
        {
            SingleInstance.SingleInstance<FocusManager>.instance.m_mainRole = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control;
        }
        SingleInstance.SingleInstance<FocusManager>.instance.ChangeBtnState();

        UPDATETIME -= Time.deltaTime;
        if (SingleInstance.SingleInstance<FocusManager>.instance.m_btnShow&&UPDATETIME<=0)
        {
            SingleInstance.SingleInstance<FocusManager>.instance.GetFocusList();
            UPDATETIME = 3f;
           
        }
    }

    void StopControl(bool b)
    {
        m_stopControl = b;
    }

    public void Button1OnClick()
    {
		// Checks run in this order: locked controls, FightLand map, missing definition, no stacks,
		// then the tower limit. Only after all of them pass does the cooldown start and the
		// request go out.
		if (m_stopControl)
			return;
		if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
		{
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800015));
			return;
		}
		if (m_def1 != null)
        {
            List<Item> findList = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(m_def1.m_id);
            int number = GetPileNumber(findList);
            // With no stacks left, the click opens the quick-item picker for slot 1 instead.
            if (number > 0)
            {
				// In Tower and TeamTower maps, items limited by the purgatory manager are refused
				// with a message naming the item through GetStringByQuality.
				if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.Tower || SceneHelper.s_currentMapType == CommonEnum.Map_Type.TeamTower)
				{
					if (SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.IsLimitUseProp(m_def1.m_id))
					{
						SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(70344),SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(m_def1.m_name, m_def1.m_quality)));
						return;
					}
				}
                // The button is disabled and the mask filled before the request is sent. Example:
                // with m_time 3 and a tick of 0.02, each tick takes about 1/150 off the mask. The
                // completion callback re-enables the button, zeroes the mask and removes the task.
                m_button1.isEnabled = false;
                m_model1.fillAmount = 1;
                m_event1 = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(delegate(object f)
                {
                    m_model1.fillAmount -= INTERVALTIME / m_time;
                }, m_time, INTERVALTIME, delegate()
                {
                    m_button1.isEnabled = true;
                    m_model1.fillAmount = 0;
                    SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(m_event1);
                }, null);

                c2gs_use_item c2gs = new c2gs_use_item();
                // Only the first stack found is used, one unit at a time.
                c2gs.index = findList[0].PackagePos;
                c2gs.num = 1;
                // For a consumable of detail type 2, the bag position is kept in m_packagePos and
                // the request type is set to 0. Other items leave the type at its default.
                if (findList[0].GetItemType == ITEM_TYPE.EXPEND_ITEM && findList[0].detailtype == 2)
                {
                    m_packagePos = findList[0].PackagePos;
                    c2gs.type = 0;
                }
                SingleInstance.SingleInstance<MapServer>.instance.Send(c2gs, ProtoNetWorkMessage.GameCode.cmd_c2gs_use_item);
            }
            else
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIQuickItem>().SetQuickType(QuickIndex_Type.QuickIndex1);
            }
        }
        else
        {
            // No item is bound to the slot, so a message is shown instead.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(10116));
        }
    }

    /// <summary>
    /// Same flow as Button1OnClick, but for slot 2, with its own definition, mask, task and picker.
    /// </summary>
    public void Button2OnClick()
    {
		if (m_stopControl)
			return;
		if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
		{
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800015));
			return;
		}
        if (m_def2 != null)
        {
            List<Item> findList = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(m_def2.m_id);
            int number = GetPileNumber(findList);
            if (number > 0)
            {
				if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.Tower || SceneHelper.s_currentMapType == CommonEnum.Map_Type.TeamTower)
				{
					if (SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.IsLimitUseProp(m_def2.m_id))
					{
						SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(70344),SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(m_def2.m_name, m_def2.m_quality)));
						return;
					}
				}
                m_button2.isEnabled = false;
                m_model2.fillAmount = 1;
                m_event2 = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(delegate(object f)
                {
                    m_model2.fillAmount -= INTERVALTIME / m_time;
                }, m_time, INTERVALTIME, delegate()
                {
                    m_button2.isEnabled = true;
                    m_model2.fillAmount = 0;
                    SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(m_event2);
                }, null);

                c2gs_use_item c2gs = new c2gs_use_item();
                c2gs.index = findList[0].PackagePos;
                c2gs.num = 1;
                if (findList[0].GetItemType == ITEM_TYPE.EXPEND_ITEM && findList[0].detailtype == 2)
                {
                    m_packagePos = findList[0].PackagePos;
                    c2gs.type = 0;
                }
                SingleInstance.SingleInstance<MapServer>.instance.Send(c2gs, ProtoNetWorkMessage.GameCode.cmd_c2gs_use_item);
            }
            else
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIQuickItem>().SetQuickType(QuickIndex_Type.QuickIndex2);
            }
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(10116));
        }
	}

    public void GJClickCallBack(GameObject sender, GameObject mb)
    {
        // The first call caches the two objects so that SetAutoFightButtonState can reach them
        // later.
        if (m_sender == null)
            m_sender = sender;
        if (m_mb == null)
            m_mb = mb;
        // BeginAutoFight receives the inverse of the sender's current active state, and both
        // objects are set to that same inverse state, so each click flips the toggle.
        bool b = sender.activeSelf;

        SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(!b, 15);
        sender.SetActive(!b);
        mb.SetActive(!b);
    }

    void BLL_UI_SetQuickItem(QuickIndex_Type index, Item item)
    {
        switch (index)
        {
            case QuickIndex_Type.QuickIndex1:
                // A null item, or the item already bound, is ignored. Otherwise the slot takes the
                // item's definition and refreshes its icon and count, leaving any running cooldown
                // as it is.
                if (item == null || (m_def1 != null && item.ItemID == m_def1.m_id))
                    return;
                m_def1 = item.info;
                m_sprite1.spriteName = m_def1.m_bagicon;
                m_number1.text = GetPileNumber(m_def1.m_id).ToString();
                break;
            case QuickIndex_Type.QuickIndex2:
                if (item == null || (m_def2 != null && item.ItemID == m_def2.m_id))
                    return;
                m_def2 = item.info;
                m_sprite2.spriteName = m_def2.m_bagicon;
                m_number2.text = GetPileNumber(m_def2.m_id).ToString();
                break;
        }
    }

    void BLL_UI_UpdateQuickItemNumber(int itemId)
    {
        // Both slots are checked, so an item bound to both refreshes both counts.
        if (m_def1 != null && m_def1.m_id == itemId)
        {
            m_number1.text = GetPileNumber(m_def1.m_id).ToString();
        }
        if (m_def2 != null && m_def2.m_id == itemId)
        {
            m_number2.text = GetPileNumber(m_def2.m_id).ToString();
        }
    }

    int GetPileNumber(int ID)
    {
        List<Item> findList = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(ID);
        return GetPileNumber(findList);
    }

    /// <summary>
    /// Sums the number of every stack, and a null list gives 0. Example: stacks of 20 and 5 give
    /// 25.
    /// </summary>
    int GetPileNumber(List<Item> list)
    {
        int sum = 0;
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                sum += list[i].number;
            }
        }
        return sum;
    }

	[SerializeField]
	private GameObject m_sender;
	[SerializeField]
	private GameObject m_mb;
	[SerializeField]
	private GameObject m_change;
    /// <summary>
    /// Both helpers go through g_this and skip any target not assigned in the inspector.
    /// </summary>
    public static void SetAutoFightButtonState(bool b)
    {
        if (g_this.m_sender != null)
            g_this.m_sender.SetActive(b);
        if (g_this.m_mb != null)
            g_this.m_mb.SetActive(b);
    }
	/// <summary>
	/// 设置切换按钮状态
	/// </summary>
	/// <param name="b"></param>
	public static void SetChangeFocusBtnState(bool b)
	{
        // The focus manager's flag changes only when the switch button exists, so the refresh in
        // Update follows what is actually shown.
        if (g_this.m_change != null)
        {
            g_this.m_change.SetActive(b);
            SingleInstance.SingleInstance<FocusManager>.instance.m_btnShow = b;
        }
	}
    /// <summary>
    /// 切换关注角色回调事件
    /// </summary>
    public void BtnClickCallBack()
    {
        // Advances the selection through the focus list and wraps back to the start. Example: with
        // [A, B, C] and last B, the next is C. With last C, a last not in the list, or no current
        // selection, it goes back to A.
        MessageCharacterController m_seleteChatacterLast = SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast;
        List<MessageCharacterController> focusList = SingleInstance.SingleInstance<FocusManager>.instance.focusList;
        if (focusList != null && focusList.Count > 0)
        {
            if (SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null)
            {
                if (focusList.Contains(SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast) && SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast != focusList[focusList.Count - 1])
                {
                    int id = focusList.LastIndexOf(SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast) + 1;
                    SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter = focusList[id];
                }
                else
                    SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter = SingleInstance.SingleInstance<FocusManager>.instance.focusList[0];
            }
            else
                SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter = SingleInstance.SingleInstance<FocusManager>.instance.focusList[0];

            SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast = SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter;
            // Dead targets, and targets in neither the player nor the monster manager, leave the list
            // and are skipped: the selection goes back to the entry before them (or none), and the
            // recursion goes on from there, which ends at a valid target or at an empty list.
            if (SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast.m_bDead||(!SingleInstance.SingleInstance<PlayerManager>.instance.players.ContainsValue(SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast as PlayerBase) && !SingleInstance.SingleInstance<MonsterManager>.instance.dic.ContainsValue(SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast as MonsterBase)))
            {
                // Example: skipping B in [A, B, C] leaves [A, C] with A as the last selection, so
                // the recursive pass moves on to C.
                int skipped = focusList.IndexOf(SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast);
                focusList.RemoveAt(skipped);
                SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast = skipped > 0 ? focusList[skipped - 1] : null;
                SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter = SingleInstance.SingleInstance<FocusManager>.instance.m_seleteChatacterLast;
                this.BtnClickCallBack();
            }
            else
            {
                // A valid target is broadcast as the new selection; OtherHeadInfo handles this to
                // show its head panel and marker.
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter);
            }
        }
        else
        {
            // An empty or missing focus list only shows a message.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950082));
        }
    }
}
