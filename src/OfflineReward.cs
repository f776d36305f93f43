/*
 * Shows the offline-reward panel and sends the player's claim choice to the server.
 * OfflineRewardManager is a singleton that holds the figures from the message passed to Init, plus
 * a cost table parsed once from Helpers.offlineExp.m_cost. OfflineReward reads both each time it
 * is enabled to fill labels, item slots and cost colours. Each button ends in a
 * c2gs_get_offline_exp request tagged with an Offline_Type. The two paid options first compare
 * gold to the cost and, if it is short, offer a jump to recharge instead. UIOfflineReward is the
 * panel shell that loads the panel's resource by name.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityEngine;

public class OfflineReward : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_offlineTime;
    [SerializeField]
    private UILabel m_offlineTimeTips;
    [SerializeField]
    private UILabel m_offlineExp;
    [SerializeField]
    private UILabel m_offlineExpTips;
    [SerializeField]
    private UILabel m_extraTitle;
    [SerializeField]
    private GameObject m_reward;
    [SerializeField]
    private Prop[] m_prop;
    [SerializeField]
    private UILabel m_noPropTips;
    [SerializeField]
    private UILabel m_spend1;
    [SerializeField]
    private UILabel m_spend2;
    [SerializeField]
    private UILabel m_spendButton1;
    [SerializeField]
    private UILabel m_spendButton2;
    [SerializeField]
    private UILabel m_spendButton3;

    [SerializeField]
    private Color m_green;
    [SerializeField]
    private Color m_red;

    /// <summary>
    /// Everything is rebuilt on each enable from the manager's current values, so Init has to run
    /// before the panel opens for the figures to be current.
    /// </summary>
    void OnEnable()
    {
        m_title.text = Helpers.Language(900296);

        // The value is divided by 60 twice: an offlineTime of 7500 gives time 125, which fills the
        // format's two slots with 2 and 5.
        int time = OfflineRewardManager.instance.offlineTime / 60;
        m_offlineTime.text = string.Format(Helpers.Language(900288), time / 60, time % 60);

        m_offlineTimeTips.text = Helpers.Language(900327);

        m_offlineExp.text = string.Format(Helpers.Language(900289), OfflineRewardManager.instance.offlineExp);

        int level = Helpers.playerData.m_vipLevel;
        // VIP players see their level and the VIP table's m_offline_exp for the mapped ID, or 0
        // when no entry exists; a level of 0 or below gets the plain text.
        if (level > 0)
        {
            int id = VIPHelper.instance.GetID(level);
            VipDef vip = VipDefManager.instance.GetDataByID(id);
            m_offlineExpTips.text = string.Format(Helpers.Language(900292), level, vip == null ? 0 : vip.m_offline_exp);
        }
        else
        {
            m_offlineExpTips.text = Helpers.Language(900291);
        }

        m_extraTitle.text = Helpers.Language(900290);
        PropData[] data = OfflineRewardManager.instance.data;
        m_reward.SetActive(data.Length > 0);
        // Slots are filled in order and the rest are cleared: with five slots and three items,
        // slots 0 to 2 get data and slots 3 and 4 are reset. Items past the last slot are not
        // shown.
        for (int i = 0; i < m_prop.Length; i++)
        {
            if(i < data.Length)
            {
                m_prop[i].Set(data[i]);
            }
            else
            {
                m_prop[i].Reset();
            }
        }
        m_noPropTips.gameObject.SetActive(data.Length == 0);
        m_noPropTips.text = Helpers.Language(900297);

        // The cost turns red when gold is below it and green when gold equals or exceeds it. A
        // type missing from the cost table costs 0.
        m_spend1.color = Helpers.playerData.m_gold < OfflineRewardManager.instance.Get(Offline_Type.Double) ? m_red : m_green;
        m_spend1.text = OfflineRewardManager.instance.Get(Offline_Type.Double).ToString();

        m_spend2.color = Helpers.playerData.m_gold < OfflineRewardManager.instance.Get(Offline_Type.FiveTime) ? m_red : m_green;
        m_spend2.text = OfflineRewardManager.instance.Get(Offline_Type.FiveTime).ToString();
        m_spendButton1.text = Helpers.Language(900293);
        m_spendButton2.text = Helpers.Language(900294);
        m_spendButton3.text = Helpers.Language(900295);
    }

    /// <summary>
    /// The free claim needs no gold check and sends its request directly.
    /// </summary>
    public void Button1OnClick()
    {
        RewardReceive(Offline_Type.Free);
    }

    public void Button2OnClick()
    {
        // This is the same test as the colour in OnEnable. When gold is short, the hint's first
        // callback only closes the hint; the second also closes this panel and opens recharge,
        // passing "UIOfflineReward".
        if (Helpers.playerData.m_gold < OfflineRewardManager.instance.Get(Offline_Type.Double))
        {
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HINT_OK_CANCEL, Helpers.Language(100016),
                Helpers.Language(70002),
                () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                Helpers.Language(70339),
            () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                UIManager.instance.CloseUI<UIOfflineReward>(PanelShowStyle.Nomal);
                Helpers.instance.OpenRecharge("UIOfflineReward");
            });
        }
        else
        {
            // Only the request is sent; gold is not deducted and the panel is not closed here.
            RewardReceive(Offline_Type.Double);
        }
    }

    public void Button3OnClick()
    {
        if (Helpers.playerData.m_gold < OfflineRewardManager.instance.Get(Offline_Type.FiveTime))
        {
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HINT_OK_CANCEL, Helpers.Language(100016),
                Helpers.Language(70002),
                () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                Helpers.Language(70339),
            () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                UIManager.instance.CloseUI<UIOfflineReward>(PanelShowStyle.Nomal);
                // typeof(UIOfflineReward).ToString() yields the same "UIOfflineReward" string that
                // Button2OnClick passes literally, because the class is declared outside any
                // namespace.
                Helpers.instance.OpenRecharge(typeof(UIOfflineReward).ToString());
            });
        }
        else
        {
            RewardReceive(Offline_Type.FiveTime);
        }
    }

    private void RewardReceive(Offline_Type type)
    {
        // The enum is sent as its integer value, so the server reads the choice by Offline_Type's
        // numbering.
        c2gs_get_offline_exp msg = new c2gs_get_offline_exp();
        msg.type = (int)type;
        MapServer.instance.Send(msg, GameCode.cmd_c2gs_get_offline_exp);
    }
}

public class OfflineRewardManager : SingleInstance<OfflineRewardManager>
{
    private int m_offlineTime;
    private int m_offlineExp;
    private PropData[] m_data;
    private Dictionary<int, int> m_dic;

    public OfflineRewardManager()
    {
        m_offlineTime = 0;
        m_offlineExp = 0;
        m_data = new PropData[] { };
        m_dic = new Dictionary<int, int>();
        // Parses "key,value;key,value" into m_dic: "2,100;3,500" gives {2:100, 3:500}. Pieces
        // without exactly one comma are skipped. A non-numeric part makes int.Parse throw, and a
        // repeated key makes Dictionary.Add throw.
        string cost = Helpers.offlineExp.m_cost;
        if (!string.IsNullOrEmpty(cost))
        {
            string[] infoStr = cost.Split(';');
            foreach (string str in infoStr)
            {
                string[] strArr = str.Split(',');
                if (strArr.Length == 2)
                {
                    m_dic.Add(int.Parse(strArr[0]), int.Parse(strArr[1]));
                }
            }
        }
    }

    public int offlineTime
    {
        get { return m_offlineTime; }
    }

    public int offlineExp
    {
        get { return m_offlineExp; }
    }

    public PropData[] data
    {
        get { return m_data; }
    }

    /// <summary>
    /// Replaces all three values from the message. An empty items list yields an empty array, which
    /// OnEnable shows as the no-items tip with the reward block hidden.
    /// </summary>
    public void Init(gs2c_offline_exp msg)
    {
        m_offlineTime = msg.offline_time;
        m_offlineExp = msg.offline_exp;
        m_data = new PropData[msg.items.Count];
        for (int i = 0; i < msg.items.Count; i++)
        {
            PropData data = new PropData(msg.items[i].item_data_id, msg.items[i].num, false);
            m_data[i] = data;
        }
    }

    /// <summary>
    /// Returns the configured cost for the type, or 0 when the table has no entry for it.
    /// </summary>
    public int Get(Offline_Type type)
    {
        return !m_dic.ContainsKey((int)type) ? 0 : m_dic[(int)type];
    }
}

public class UIOfflineReward : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "UIOfflineReward";

    public bool state = false;
    void Start()
    {
        base.name = Name;
        base.InitResource(Name, InstantiateComplete);
    }

    /// <summary>
    /// state becomes true only on a successful load and is never set back to false.
    /// </summary>
    void InstantiateComplete(bool state)
    {
        if (state == true)
        {
            this.state = state;
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Returns true here, unlike the base panel's false.
    /// </summary>
    public override bool IsShield()
    {
        return true;
    }
}
