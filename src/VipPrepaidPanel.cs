/*
 * VIP panel body that shows the player's level, progress toward the next level, and either the
 * prepaid page, the privilege page or both. Broadcast handlers are subscribed in Awake and removed
 * in OnDestroy. InitPanel recomputes everything from player data whenever Refresh_VipProgess
 * fires, which OnEnable raises once and FixedUpdate raises on every step while both labels are
 * assigned. A ShowPanel broadcast stores the type and toggles the sub-panels.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;


public class VipPrepaidPanel : MonoBehaviour
{
    
    VIPShowType m_curType;

    int m_maxExpValue;
    int m_curExpValue;
    string str_curVIPLv;
    int m_curVIP;

    [SerializeField]
    PrepaidPanel m_prepaidPanel;

    [SerializeField]
    PrivilegePanel m_privilegePanel;

    [SerializeField]
    UILabel m_money;
    [SerializeField]
    UILabel m_curVIPLevel;

    [SerializeField]
    UISprite m_curVIPProgressSpr;

    [SerializeField]
    UILabel m_curVIPProgressLab;
    [SerializeField]
   UILabel m_nextVipLv;

    [SerializeField]
    GameObject m_obj1;
    [SerializeField]
    GameObject m_obj2;

    void Awake()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent(VIPBroadcast.Refresh_VipProgess, InitPanel);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<int>(VIPBroadcast.VipLvChange, SetExpValue);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<int>(VIPBroadcast.VipMaxLvChange, SetMaxExpValue);
    
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<VIPShowType>(VIPBroadcast.ShowPanel, ShowPanelType);
    }
    void OnDestroy()
    {                
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent(VIPBroadcast.Refresh_VipProgess, InitPanel);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<int>(VIPBroadcast.VipLvChange, SetExpValue);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<int>(VIPBroadcast.VipMaxLvChange, SetMaxExpValue);

        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<VIPShowType>(VIPBroadcast.ShowPanel, ShowPanelType);

    }
    void OnEnable()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.Refresh_VipProgess);
    }

    void FixedUpdate()
    {
        // Unity's object truth test is false when a label is unassigned or destroyed, which stops
        // the refresh loop.
        if(m_curVIPLevel&&m_money)
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.Refresh_VipProgess);

    }

    void InitPanel()
    {
        str_curVIPLv = SingleInstance<LanguageManager>.instance.GetValueById(100003); 
        m_curVIP = SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel;
        str_curVIPLv = string.Format(str_curVIPLv, m_curVIP);
        m_curVIPLevel.text = str_curVIPLv;

		int PriMoney;
		VipDef priInfo;
        // Below the last table index, the next level's def supplies the bar maximum.
        if(m_curVIP<SingleInstance<VipDefManager>.instance.data.Count-1)
		{
			PriMoney = SingleInstance<VIPHelper>.instance.GetID(m_curVIP + 1); 

			priInfo = SingleInstance<VipDefManager>.instance.GetDataByID(PriMoney);

			if (priInfo != null)
			{
				SetMaxExpValue(priInfo.GetKey());
			}

			// Must follow SetMaxExpValue, which resets the current value to 0.
			SetExpValue(SingleInstance<GameGlobalData>.instance.playerData.m_totalGold);

			// Shows the amount still needed: a maximum of 1000 with 600 total gold shows 400, the
			// bar at 0.6 and the label "600/1000".
			m_money.text =(m_maxExpValue - m_curExpValue).ToString(); 

			m_nextVipLv.text = (m_curVIP + 1).ToString();

			m_obj1.SetActive(true);

			m_obj2.SetActive(false);
			return;
		}


		// At the top level, the maximum and the current value are both set from the last level's
		// def, so the bar is full and the label shows equal numbers.
		PriMoney = SingleInstance<VIPHelper>.instance.GetID(SingleInstance<VipDefManager>.instance.data.Count - 1);

		priInfo = SingleInstance<VipDefManager>.instance.GetDataByID(PriMoney);

		if (priInfo != null)
		{
			SetMaxExpValue(priInfo.GetKey());
		}

		SetExpValue(priInfo.GetKey());

		m_obj1.SetActive(false);

		m_obj2.SetActive(true); 

	}

    void SetExpValue(int value)
    {
        m_curExpValue = value;

        if (m_curVIPProgressSpr != null)
        {
            // A maximum of 0 gives float division by zero, which yields Infinity or NaN rather
            // than throwing.
            m_curVIPProgressSpr.fillAmount = (float)m_curExpValue / (float)m_maxExpValue;
        }

        SetLabelValue();
    }
    void SetMaxExpValue(int value)
    {
        m_curExpValue = 0;
        m_maxExpValue = value;

        if (m_curVIPProgressSpr != null)
        {
            m_curVIPProgressSpr.fillAmount = (float)m_curExpValue / (float)m_maxExpValue;
        }

        SetLabelValue();
    }

    void SetLabelValue()
    {
        m_curVIPProgressLab.text = string.Format("{0}/{1}", m_curExpValue, m_maxExpValue);
    }

    void ShowPanel()
    {
        // Both pages are activated first and then one is turned off for Prepaid or Privilege; any
        // other type leaves both visible.
        m_prepaidPanel.gameObject.SetActive(true);
        m_privilegePanel.gameObject.SetActive(true);

        switch(m_curType)
        {
            case  VIPShowType.Prepaid:
                m_privilegePanel.gameObject.SetActive(false);
                break;
            case  VIPShowType.Privilege:
                m_prepaidPanel.gameObject.SetActive(false);
                break;
            
            default:
                break;
        }

        if(m_privilegePanel.enabled)
        {
            // PageMove carries the player's current VIP level.
            SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<int>(VIPBroadcast.PageMove, SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel);
        }
    }

    public void ShowPanelType(VIPShowType type)
    {
        m_curType = type;
        ShowPanel();
    }


    /// <summary>
    /// 关闭按钮回调 关闭VIP面板
    /// </summary>
    public void CloseBtnCallBack()
    {
        
        SingleInstance<UIManager>.instance.CloseUI<UIVipPrepaid>(PanelShowStyle.Nomal);
        m_prepaidPanel.gameObject.SetActive(false);

        // After closing, a main character in the dead state has its dead-state Send called.
        CharacterState<CharacterStateType, MainCharacterController> state = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_fsmMachine.GetState();

        if(state.KindOf(CharacterStateType.DEAD_STATE))
        {
            MainCharacterDeadState stateTemp = state as MainCharacterDeadState;
            stateTemp.Send();
        }
    }

}
