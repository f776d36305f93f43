/*
 * Builds the first-purchase reward panel and its claim button from the `FirstPayData` currently
 * held by `VIPHelper`. `UIFirstPay` loads the panel resource. After a successful load, and on
 * every `Show`, it raises `FirstPayInit`. The `FirstPay` component handles that event with
 * `InitPanel`. `InitPanel` fills the title, price and gold labels, the career effect and the
 * reward slots, then refreshes the button. A separate `FirstPayBtnState` event refreshes only the
 * button. `FirstPayData` parses the configured reward strings into a prop list: common items
 * first, then the items for the player's career.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class FirstPay : MonoBehaviour
{
    #region 成员变量
    [SerializeField]
    private UISprite m_title;
    [SerializeField]
    private GameObject m_title1;
    [SerializeField]
    private GameObject m_title2;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<Prop> m_prop;
    [SerializeField]
    private UIButton m_btn;
    [SerializeField]
    private UILabel m_btnText;
    [SerializeField]
    private GameObject m_rewards;

    [SerializeField]
    private GameObject m_wEff;

    [SerializeField]
    private GameObject m_tEff;

    [SerializeField]
    private GameObject m_mEff;

    [SerializeField]
    private UILabel m_costMoney;

    [SerializeField]
    private UILabel m_getGold;


    /// <summary>
    /// Cached reference to the data object. `InitPanel` and `RefreshBtn` both re-read it from
    /// `VIPHelper` first, so a replaced object is picked up. `ButtonOnClick` uses whatever was
    /// cached last.
    /// </summary>
    private FirstPayData m_firstpayData;

    private const string FIRST_TITLE = "icon_shouchongzi";

    private const string SECOND_TITLE= "icon_chichongzi";
    #endregion

    #region 系统函数
    /// <summary>
    /// The handlers added here are the same delegates that `OnDestroy` removes, so the two lists
    /// must be kept in step.
    /// </summary>
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.FirstPayInit, InitPanel);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.FirstPayBtnState, RefreshBtn);
    }
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.FirstPayInit, InitPanel);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.FirstPayBtnState, RefreshBtn);
    }
        #endregion

    #region 逻辑
    /// <summary>
    /// Handles `FirstPayInit`. All visual setup is skipped when no data exists, but the button
    /// refresh at the end always runs.
    /// </summary>
    void InitPanel()
    {
        if (m_firstpayData != SingleInstance<VIPHelper>.instance.FirstpayPrizeData)
        {
            m_firstpayData = SingleInstance<VIPHelper>.instance.FirstpayPrizeData;
        }
        if(m_firstpayData!=null)
        {
            // An id of 1 shows `m_title1` and the `FIRST_TITLE` sprite. Any other id shows
            // `m_title2` and `SECOND_TITLE`.
            m_title1.SetActive(m_firstpayData.id == 1);
            m_title2.SetActive(m_firstpayData.id != 1);
            if(m_firstpayData.id==1)
            {
                m_title.spriteName = FIRST_TITLE;
            }
            else
            {
                m_title.spriteName = SECOND_TITLE;
            }
            m_costMoney.text = string.Format(Helpers.Language(902112), m_firstpayData.def.m_price);
            m_getGold.text = string.Format(Helpers.Language(902113), m_firstpayData.def.m_yb_string );
           
            // The reward block is hidden while it is rebuilt and shown again after the grid
            // repositions. All three effects are switched off first so that at most one is on. A
            // career outside the three cases leaves all of them off.
            m_rewards.SetActive(false);
            m_wEff.SetActive(false);
            m_tEff.SetActive(false);
            m_mEff.SetActive(false);
            switch ((CommonEnum.Career_Type)(Helpers.playerData.m_info.m_career))
            {
                case CommonEnum.Career_Type.Warrior:
                    m_wEff.SetActive(true);
                    break;
                case CommonEnum.Career_Type.Master:
                    m_mEff.SetActive(true);
                    break;
                case CommonEnum.Career_Type.Taoist:
                    m_tEff.SetActive(true);
                    break;
            }
            // `Constitute` receives `m_prop` by reference along with the prop count. The loop then
            // walks whatever count `m_prop` has afterwards. With 3 props and 5 slots, slots 0–2
            // are set and slots 3–4 are reset.
            Helpers.Constitute<Prop>(ref m_prop, m_firstpayData.props.Count, false);
            for (int i = 0; i < m_prop.Count; i++)
            {
                if (i < m_firstpayData.props.Count)
                {
                    m_prop[i].Set(m_firstpayData.props[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }
            m_grid.Reposition();
            m_rewards.SetActive(true);
        }
        RefreshBtn();

    }
    /// <summary>
    /// Runs after each `InitPanel` and on `FirstPayBtnState`. The button is re-enabled before the
    /// switch, so only the `Yet` state leaves it disabled. A missing definition closes the panel
    /// instead.
    /// </summary>
    void RefreshBtn()
    {
        if (m_firstpayData != SingleInstance<VIPHelper>.instance.FirstpayPrizeData)
        {
            m_firstpayData = SingleInstance<VIPHelper>.instance.FirstpayPrizeData;
        }
        if (m_firstpayData.def != null)
        {
            m_btn.isEnabled = true;
            switch (m_firstpayData.prizeState)
            {
                case FistPayPrizeState_Type.Cant:
                    m_btnText.text =  Helpers.Language(70339);
                    break;
                case FistPayPrizeState_Type.Can:
                    m_btnText.text = Helpers.Language(80034);
                    break;
                case FistPayPrizeState_Type.Yet:
                    m_btnText.text = Helpers.Language(70131);
                    m_btn.isEnabled = false;
                    break;
            }
        }
        else
        {
            ExitOnClick();
        }
    }
    #endregion

    #region 按钮事件
    /// <summary>
    /// `Cant` closes this panel before opening recharge. `Can` requests the award. Any other state,
    /// including `Yet`, does nothing.
    /// </summary>
    public void ButtonOnClick()
    {
        if(m_firstpayData!=null)
        {
            switch (m_firstpayData.prizeState)
            {
                case FistPayPrizeState_Type.Cant:
                    ExitOnClick();
                    SingleInstance<Helpers>.instance.OpenRecharge(string.Empty);
                    break;
                case FistPayPrizeState_Type.Can:
                    // When `BagIsFull` returns true, no request is sent.
                    if(Helpers.BagIsFull(m_firstpayData.props, true))
                    { 
                    }
                    else
                    {
                        ProtoNetWorkMessage.c2gs_get_first_pay_award send = new ProtoNetWorkMessage.c2gs_get_first_pay_award();
                        send.id = m_firstpayData.id;
                        SingleInstance<MapServer>.instance.Send(send, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_first_pay_award);
                        // The button is refreshed right after sending. Its label only changes if
                        // `VIPHelper` already holds a different `prizeState`.
                        RefreshBtn();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Also reached from `RefreshBtn` when the definition is missing, and from the `Cant` branch
    /// before recharge opens.
    /// </summary>
    public void ExitOnClick()
    {
        SingleInstance<UIManager>.instance.CloseUI<UIFirstPay>(PanelShowStyle.Nomal);
    }
    #endregion
}

/// <summary>
/// Reward data for one first-purchase definition id. If the definition lookup returns null, `id`
/// stays 0 and `props` stays an empty list. `prizeState` starts at the enum's default value and is
/// only changed through its setter.
/// </summary>
public class FirstPayData
{
    #region 成员变量
    private int m_id;
    private FirstPayPrizeDef m_def;
    private List<PropData> m_props;
    private FistPayPrizeState_Type m_state;
    #endregion
    #region 系统方法
    public FirstPayData(int id)
    {
        m_props = new List<PropData>();
        m_def = SingleInstance<FirstPayPrizeDefManager>.instance.GetDataByID(id);
        if (m_def!=null)
        {
            m_id = m_def.m_iD;
            string[] datas = null;
            // Entries are separated by `;` and fields by `,`. Only entries with exactly three
            // fields are kept. The first two fields are parsed as ints and the third is ignored.
            // For example, `101,5,0;202,1` yields one prop (101, 5). `int.Parse` throws on a
            // non-numeric field.
            if (!string.IsNullOrEmpty(m_def.m_awardItems))
            {
                datas = m_def.m_awardItems.Split(';');
                foreach(string info in datas)
                {
                    string[] kvs = info.Split(',');
                    if (kvs.Length == 3)
                    {
                        PropData prop = new PropData(int.Parse(kvs[0]), int.Parse(kvs[1]), false);
                        m_props.Add(prop);
                    }
                }
            }
            // Only the list for the player's current career is appended, after the common items.
            // This makes the prop order common first, then career. Other careers add nothing.
            switch((CommonEnum.Career_Type)Helpers.playerData.m_info.m_career)
            {
                case CommonEnum.Career_Type.Warrior:
                    if (!string.IsNullOrEmpty(m_def.m_zhanShiAwardItems))
                    {
                        datas = m_def.m_zhanShiAwardItems.Split(';');
                        foreach (string info in datas)
                        {
                            string[] kvs = info.Split(',');
                            if (kvs.Length == 3)
                            {
                                PropData prop = new PropData(int.Parse(kvs[0]), int.Parse(kvs[1]), false);
                                m_props.Add(prop);
                            }
                        }
                    }
                    break;
                case CommonEnum.Career_Type.Taoist:
                    if(!string.IsNullOrEmpty(m_def.m_daoShiAwardItems))
                    {
                        datas = m_def.m_daoShiAwardItems.Split(';');
                        foreach (string info in datas)
                        {
                            string[] kvs = info.Split(',');
                            if (kvs.Length == 3)
                            {
                                PropData prop = new PropData(int.Parse(kvs[0]), int.Parse(kvs[1]), false);
                                m_props.Add(prop);
                            }
                        }
                    }
                    break;
                case CommonEnum.Career_Type.Master:
                    if (!string.IsNullOrEmpty(m_def.m_faShiAwardItems))
                    {
                        datas = m_def.m_faShiAwardItems.Split(';');
                        foreach (string info in datas)
                        {
                            string[] kvs = info.Split(',');
                            if (kvs.Length == 3)
                            {
                                PropData prop = new PropData(int.Parse(kvs[0]), int.Parse(kvs[1]), false);
                                m_props.Add(prop);
                            }
                        }
                    }
                    break;


            }
        }
    }
    #endregion

    public List<PropData> props
    {
        get
        {
            return m_props;
        }
    }
    public virtual FistPayPrizeState_Type prizeState
    {
        get
        {
            return m_state;
        }
        set
        {
            m_state = value;
        }
    }
    public int id
    {
        get
        {
            return m_id;
        }
    }
    public FirstPayPrizeDef def
    {
        get
        {
            return m_def;
        }
    }
}
/// <summary>
/// Panel shell for the first-purchase view. It blocks the UI beneath it.
/// </summary>
public class UIFirstPay : UIPanelBase<UIPanelControl,UIDataInfoBase>
{
     private const string Name = "UIFirstPay";
    void Start()
    {
        name = Name;
        // `InstantiateComplete` receives the load result. `FirstPayInit` is raised only on
        // success.
        InitResource(UIFirstPay.Name, InstantiateComplete);
    }

    void InstantiateComplete(bool state)
    {
        if (state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FirstPayInit);
        }
    }

    public override void Show()
    {
        base.Show();
        // Raising `FirstPayInit` on each `Show` rebuilds the content every time the panel reopens.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FirstPayInit);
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
