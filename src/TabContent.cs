/*
 * Holds several guild panel components. ApplyFace, ApplyList and ApplyNode list pending join
 * applications from GuildInfo.m_applyInfo and send agree or refuse requests, one at a time or for
 * all at once. BiddingPanel keeps a bid amount that starts at a minimum derived from the auction
 * entry. The bid can be changed with buttons, by holding a button or by typing, and is then
 * submitted through GuildInfo. BossPush shows or hides itself as the guild boss state changes and
 * re-lays out its table.
 */
using UnityEngine;
using System;
using UnityEngine.Internal;
using System.Collections.Generic;
#region 家族
/// <summary>
/// 接受申请，拒绝申请
/// </summary>
public class ApplyFace : MonoBehaviour
{
    [SerializeField]
    private ApplyList m_list;

    void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so the list refreshes whenever
        // Guild_Ref_Apply fires while the object exists.
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_Ref_Apply, Init);

    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_Ref_Apply, Init);
    }

    public void Init()
    {
        // Copies the dictionary's values into a new list in its enumeration order.
        m_list.Ref(new List<GuildMemberInfo>(SingleInstance<GuildInfo>.instance.m_applyInfo.Values));
    }

    public void AllAgree()
    {
        var msg = new ProtoNetWorkMessage.c2gs_apply_op_league();
        // Uses player_id 0 together with the agree-all type.
        msg.player_id = 0;
        msg.type = (int)ProtoNetWorkMessage.OPT_TYPE.OPT_TYPE_AGREE_ALL;
        SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_apply_op_league);
    }

    public void AllRefuse()
    {
        var msg = new ProtoNetWorkMessage.c2gs_apply_op_league();
        msg.player_id = 0;
        msg.type = (int)ProtoNetWorkMessage.OPT_TYPE.OPT_TYPE_REFUSE_ALL;
        SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_apply_op_league);
    }
}

public class ApplyList : UINodeList<ApplyNode>
{
    public void Ref(List<GuildMemberInfo> list)
    {
        // There is no empty check, so an empty list still calls CreateNode(0) and skips the loop.
        CreateNode(list.Count);

        int i = 0;
        foreach (var item in list)
        {
            {
                // The first entry goes to the template and entry i to m_createNode[i - 1].
                if (i == 0)
                {
                    m_node.SetNode(item);
                }
                else
                {
                    m_createNode[i - 1].SetNode(item);
                }
                i++;
            }
        }
        // Runs after every refresh, even when the list is empty.
        SingleInstance<TipsManager>.instance.GetGuildApplyInfoRe();
    }
}

public class ApplyNode : MonoBehaviour
{
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_caraa;
    [SerializeField]
    private UILabel m_fight;
    [SerializeField]
    private UILabel m_state;

    private GuildMemberInfo m_info;


    public void SetNode(GuildMemberInfo info)
    {
        m_info = info;

        m_name.text = info.m_name;
        m_level.text = info.m_level.ToString();
        // Careers other than the three listed leave the label's previous text in place.
        switch ((CommonEnum.Career_Type)info.m_career)
        {
            case CommonEnum.Career_Type.Master:
                m_caraa.text = SingleInstance<LanguageManager>.instance.GetValueById(20012);
                break;
            case CommonEnum.Career_Type.Taoist:
                m_caraa.text = SingleInstance<LanguageManager>.instance.GetValueById(20013);
                break;
            case CommonEnum.Career_Type.Warrior:
                m_caraa.text = SingleInstance<LanguageManager>.instance.GetValueById(20011);
                break;

        }
        m_fight.text = info.m_fight.ToString();
        if (info.m_online == -1)
        {
            m_state.text = SingleInstance<LanguageManager>.instance.GetValueById(600059);
        }
        else
        {
            // Here s, m and h are m_online / 60, / 3600 and / 86400, and the largest nonzero one
            // is shown. Example: 7500 gives s 125, m 2, h 0, so the second format shows 2; 45
            // gives all zeros, so the raw 45 is shown. A value of -1 takes the separate branch
            // above.
            int s = info.m_online / 60;
            int m = s / 60;
            int h = m / 24;
            if (h > 0)
            {
                m_state.text = string.Format(SingleInstance<LanguageManager>.instance.GetValueById(600075), h.ToString());
            }
            else if (m > 0)
            {
                m_state.text = string.Format(SingleInstance<LanguageManager>.instance.GetValueById(600076), m.ToString());
            }
            else if (s > 0)
            {
                m_state.text = string.Format(SingleInstance<LanguageManager>.instance.GetValueById(600077), s.ToString());
            }
            else
            {
                m_state.text = string.Format(SingleInstance<LanguageManager>.instance.GetValueById(600078), info.m_online.ToString());
            }

        }
    }

    public void Agree()
    {
        // An m_role of 0 blocks the action with a message before any request is sent.
        if (SingleInstance<GuildInfo>.instance.m_role == 0)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<LanguageManager>.instance.GetValueById(70153));
            return;
        }

        var msg = new ProtoNetWorkMessage.c2gs_apply_op_league();
        msg.player_id = m_info.m_id;
        msg.type = (int)ProtoNetWorkMessage.OPT_TYPE.OPT_TYPE_AGREE;
        SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_apply_op_league);

    }

    public void Refuse()
    {
        if (SingleInstance<GuildInfo>.instance.m_role == 0)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<LanguageManager>.instance.GetValueById(70153));
            return;
        }
        var msg = new ProtoNetWorkMessage.c2gs_apply_op_league();
        msg.player_id = m_info.m_id;
        msg.type = (int)ProtoNetWorkMessage.OPT_TYPE.OPT_TYPE_REFUSE;
        SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_apply_op_league);
    }

    public void Look()
    {
        // SeeType is set to Guild_See before the look request for this applicant is sent.
        SingleInstance<Helpers>.instance.SeeType = BeforeSee_Type.Guild_See;
        var cl = new ProtoNetWorkMessage.c2gs_rank_look();
        cl.player_id = m_info.m_id;
        SingleInstance<MapServer>.instance.Send(cl, ProtoNetWorkMessage.GameCode.cmd_c2gs_rank_look);
        
    }
}
#endregion
#region 商会拍卖
public class BiddingPanel : MonoBehaviour
{

    [SerializeField]
    protected UILabel Max;

    [SerializeField]
    protected UILabel Cur;

    [SerializeField]
    protected UIInput Input;

    [SerializeField]
    protected UILabel Title;

    [SerializeField]
    protected GameObject SureBtn;

    [SerializeField]
    protected GameObject CacleBtn;

    [SerializeField]
    protected GameObject AddBtn;

    [SerializeField]
    protected GameObject SubeBtn;

    [SerializeField]
    protected GameObject CloseBtn;

    /// <summary>
    /// Auction total and current bidding, copied from the entry; minBid is derived from them.
    /// </summary>
    int maxBid;
    int curBid;
    int minBid;
    /// <summary>
    /// The bid amount being edited. It never drops below minBid through the decrease button or the
    /// input check, and it is what confirm sends.
    /// </summary>
    int curAddBid;
    GuildAuctionInfo curInfo;

    public GuildAuctionInfo CurInfo
    {
        get { return curInfo; }
    }

    #region 生命周期
    public void Start()
    { 
        //添加按钮事件
        UIEventListener.Get(CloseBtn).onClick += ClseBtnCallBack;
        UIEventListener.Get(SureBtn).onClick += SureBtnCallBack;
        UIEventListener.Get(CacleBtn).onClick += CacleBtnCallBack;
        UIEventListener.Get(AddBtn).onClick += AddBtnCallBack;
        UIEventListener.Get(SubeBtn).onClick += SubeBtnCallBack;
        UIEventListener.Get(AddBtn).onPress += AddPressCallBack;
        UIEventListener.Get(SubeBtn).onPress += SubtPressCallBack;
    }
    /// <summary>
    /// Removes the same handlers that Start added.
    /// </summary>
    void OnDestroy()
    {
        UIEventListener.Get(CloseBtn).onClick -= ClseBtnCallBack;
        UIEventListener.Get(SureBtn).onClick -= SureBtnCallBack;
        UIEventListener.Get(CacleBtn).onClick -= CacleBtnCallBack;
        UIEventListener.Get(AddBtn).onClick -= AddBtnCallBack;
        UIEventListener.Get(SubeBtn).onClick -= SubeBtnCallBack;
        UIEventListener.Get(AddBtn).onPress -= AddPressCallBack;
        UIEventListener.Get(SubeBtn).onPress -= SubtPressCallBack;
    }
    void Update()
    {
    }
    #endregion
    #region 按钮事件

    private void ClseBtnCallBack(GameObject sender)
    {
        gameObject.SetActive(false);
    }
    private void SureBtnCallBack(GameObject sender)
    {
        if (curInfo != null)
        {
            // Sends the entry id with the current bid amount; the panel stays open.
            SingleInstance<GuildInfo>.instance.SendGuildItemAuctionMsg(curInfo.m_id, curAddBid);
        }
    }
    private void CacleBtnCallBack(GameObject sender)
    {
        gameObject.SetActive(false);
    }
    private void AddBtnCallBack(GameObject sender)
    {
        if (curInfo != null)
        {
            // No upper limit is applied when increasing.
            curAddBid += 1;
            UpdateBid();
        }
    }
    private void SubeBtnCallBack(GameObject sender)
    {
        if (curInfo != null)
        {
            // Decreases only while above minBid; at the minimum a message shows instead and the
            // value stays.
            if (curAddBid > minBid)
            {
                curAddBid -= 1;
            }
            else
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950071));
            }
            UpdateBid();
        }
    }
    TimeTask timetask;

    bool PressSubt = false;
    /// <summary>
    /// While the button is pressed, a TimeTaskManager task keeps calling the decrease handler as
    /// long as PressSubt is set; release clears the flag and removes the task.
    /// </summary>
    private void SubtPressCallBack(GameObject sender, bool b)
    {
        if (b)
        {
            PressSubt = true;
            timetask = SingleInstance<TimeTaskManager>.instance.AddTask((object f) => {
                if (PressSubt)
                {
                    SubeBtnCallBack(null);
                }
            }, 999999, 0.1f);
        }
        else
        {
            PressSubt = false;
            if (timetask != null)
            {
                SingleInstance<TimeTaskManager>.instance.RemoveTask(timetask);
            }
        }
    }
    bool PressAdd = false;
    /// <summary>
    /// Same repeat-while-held pattern for increasing, guarded by PressAdd.
    /// </summary>
    private void AddPressCallBack(GameObject sender,bool b)
    {
        if (b)
        {
            PressAdd = true;
            timetask = SingleInstance<TimeTaskManager>.instance.AddTask((object f) => {
                if (PressAdd)
                {
                    AddBtnCallBack(null);
                }
            }, 999999, 0.1f);
        }
        else
        {
            PressAdd = false;
            if (timetask != null)
            {
                SingleInstance<TimeTaskManager>.instance.RemoveTask(timetask);
            }
        }
    }
    #endregion
    #region 外部调用方法
    public void OnEventBiddingPanel(GuildAuctionInfo _info,bool bactive)
    {
        gameObject.SetActive(bactive);
        // A null entry only changes visibility and keeps the earlier amounts.
        if (_info != null)
        {
            curInfo = _info;
            maxBid = curInfo.m_total;
            curBid = curInfo.m_bidding;
            // Minimum bid: total 10 and bidding 4 give 10 - 4 + 1 = 7, which also becomes the
            // starting curAddBid and input text.
            minBid = maxBid - curBid + 1;
            Max.text = maxBid.ToString();
            Cur.text = curBid.ToString();
            curAddBid = minBid;
            Title.text = string.Format(SingleInstance<Helpers>.instance.GetLanguageString(950164), minBid);
            Input.value = minBid.ToString();
            UpdateBid();
        }
        //竞拍界面关闭的时候 刷新界面数据
        if (!bactive)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.GuildAuctionOpen, SingleInstance<GuildInfo>.instance.CurTable);
        }
    }

    private void UpdateBid()
    {
        Input.value = curAddBid.ToString();
    }
    #endregion
    #region UI组件回调方法
    public void OnInputSubmitEvent()
    {
        int value = 0;
        // Non-numeric input is ignored, leaving curAddBid and the typed text unchanged; numbers
        // below minBid are raised to it with a message.
        if (int.TryParse(Input.value, out value))
        {
            if (value < minBid)
            {
                value = minBid;
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950071));
            }
            curAddBid = value;
            UpdateBid();
        }
    }
    #endregion
}
#endregion

public class BossPush : MonoBehaviour
{
    [SerializeField]
    private UITable m_table;
    [SerializeField]
    private UIJumpLabel m_label;


    void Awake()
    {
        // Subscribed in Awake rather than OnEnable, so the event can show this object again after
        // PushState has hidden it.
        SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.Guild_BossPush, PushState);
    }

	void Start () 
    {
        m_label.SetText(Helpers.Language(10066), true);
        // Applies the boss state GuildInfo already holds, covering changes made before this
        // component subscribed.
        PushState(SingleInstance<GuildInfo>.instance.IsHaveOpenBoss);
	}
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.Guild_BossPush, PushState);
    }

    void PushState(bool state)
    {
        gameObject.SetActive(state);
        // Asks the table to lay out its children again after this entry appears or disappears.
        m_table.repositionNow = true;
    }
}
