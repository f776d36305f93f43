/*
 * Shows one guild member as a row and builds that member's action menu. SetNode stores the
 * GuildMemberInfo and formats name, level, career, fight, post, contribution and online state; it
 * disables the button on the local player's own row. OperationButton builds matching lists of
 * titles and callbacks from two checks: whether the row is another player, and the caller's role.
 * It shows them in a UIButtonList under m_go. Every callback acts on the stored m_info. Social
 * actions send at once, while role changes, transfer and kick ask for confirmation first.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;

public class UIMemberNode : MonoBehaviour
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
    private UILabel m_post;
    [SerializeField]
    private UILabel m_give;
    [SerializeField]
    private UILabel m_state;
    [SerializeField]
    private UIButton m_btn;
    [SerializeField]
    private GameObject m_go;


    /// <summary>
    /// Set only by SetNode; OperationButton and every action read it, so SetNode must run before
    /// any of them.
    /// </summary>
    private GuildMemberInfo m_info;
    public void SetNode(GuildMemberInfo info)
    {
        m_info = info;
        m_name.text = info.m_name;
        m_level.text = info.m_level.ToString();
        // Careers other than these three leave m_caraa with its previous text.
        switch ((CommonEnum.Career_Type)info.m_career)
        {
            case CommonEnum.Career_Type.Master:
                m_caraa.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20012);
                break;
            case CommonEnum.Career_Type.Taoist:
                m_caraa.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20013);
                break;
            case CommonEnum.Career_Type.Warrior:
                m_caraa.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20011);
                break;
        }
        m_fight.text = info.m_fight.ToString();

        // Roles 0, 1 and 2 have texts; any other value leaves m_post unchanged.
        if (info.m_role == 0)
        {
            m_post.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600016);   //成员
        }
        else if (info.m_role == 1)
        {
            m_post.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600015);   //副会长
        }
        else if (info.m_role == 2)
        {
            m_post.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600014);   //会长
        }

        m_give.text = info.m_totalDevote.ToString();


        // A value of -1 marks an online member, shown in green. Any other value is a time that is
        // formatted with a single unit.
        if (info.m_online == -1)
        {
            m_state.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600059);  //在线
            m_state.color = new Color(9f / 255, 1, 39f / 255);
        }
        else
        {
            // Integer division steps m_online down by 60, 60 and 24, and the largest nonzero step
            // is shown. For example, 90000 gives 1500, 25 and 1, so the day text shows 1; 7300
            // gives 121, 2 and 0, so the hour text shows 2; 45 gives 0 at every step, so the raw
            // 45 is shown.
            int sec = info.m_online / 60;
            int hour = sec / 60;
            int day = hour / 24;
            if (day > 0)
            {
                m_state.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600075), day.ToString()); //{0}天前
            }
            else if (hour > 0)
            {
                m_state.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600076), hour.ToString());  //{0}小时前
            }
            else if (sec > 0)
            {
                m_state.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600077), sec.ToString()); //{0}分钟前
            }
            else
            {
                m_state.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600078), info.m_online.ToString()); //{0}秒前
            }
            m_state.color = new Color(226.0f / 255, 226.0f / 255, 226.0f / 255);
        }
        // The local player's own row cannot open the action menu.
        if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID == info.m_id)
        {
            m_btn.isEnabled = false;
        }
        else
        {
            m_btn.isEnabled = true;
        }
    }
    public void Click()
    {
    }


    public void OperationButton()
    {
        // The two lists are filled in pairs, so title i always belongs to callback i; any new
        // entry must be added to both in the same order.
        List<string> Title = new List<string>();
        List<EventDelegate.Callback> fun = new List<EventDelegate.Callback>();

        // The four social actions are offered only for rows that are not the local player.
        if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID != m_info.m_id)
        {
            m_btn.isEnabled = true;

            Title.Add(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600070));    //查看资料
            Title.Add(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600069));    //发送信息
            Title.Add(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600068));    //邀请好友
            Title.Add(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600067));    //邀请组队

            fun.Add(LookInfo);
            fun.Add(SendMsg);
            fun.Add(InviterFriend);
            fun.Add(InviterTeam);

        }

        // When the caller is role 2, a role-1 target gets demote and a role-0 target gets promote;
        // a role-2 target gets neither.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role == 2)
        {
            if (m_info.m_role == 1)      //副会长操作
            {
                Title.Add(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600071));    //罢免副会长
                fun.Add(Exempt);
            }
            else if (m_info.m_role == 0)     //成员操作
            {
                Title.Add(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600066));  //授予副会长
                fun.Add(ScendLeader);

            }
        }

        // Transfer is offered only to a role-2 caller, while kick is offered to any caller whose
        // role is not 0. For example, a role-2 caller on a role-0 member gets 4 social entries
        // plus promote, transfer and kick: 7 in all.
        if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID != m_info.m_id)
        {
            if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role == 2)    //会长认证
            {
                Title.Add(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600065));    //转让会长
                fun.Add(ChangeLeader);

            }

            if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role != 0)    //公会认证
            {
                Title.Add(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600064));    //踢出公会
                fun.Add(KickOut);
            }
        }

        // With nothing to offer, such as a role-0 caller on their own row, any open menu is closed
        // instead of showing an empty one.
        if (Title.Count == 0)
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIButtonList>(PanelShowStyle.Nomal);
        }
        else
        {
            UIButtonList list = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIButtonList>(PanelShowStyle.Nomal);
            // The menu is reparented under this row's m_go before it is positioned and given its
            // buttons.
            list.transform.parent = m_go.transform;
            list.SetPos(Vector3.zero);
            list.SetButtons(Title.ToArray(), fun.ToArray());
        }
    }
    /// <summary>
    /// 查看信息
    /// </summary>
    public void LookInfo()
    {
        SingleInstance.SingleInstance<Helpers>.instance.SeeType = BeforeSee_Type.Guild_See;

        c2gs_rank_look msg = new c2gs_rank_look();
        msg.player_id = m_info.m_id;
        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_rank_look);
    }
    /// <summary>
    /// 发送信息
    /// </summary>
    public void SendMsg()
    {
        // The chat channel is switched to private before the chat is opened. The state passed is
        // always Offline, whatever m_online holds.
        SingleInstance.SingleInstance<SMSManager>.instance.sendChannel = CommonEnum.ChatChannel_Type.Private;
        UIGuild ui = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIGuild>();
        // If the guild panel is open, it is closed first and then linked with UISocialSystem
        // through PushRelevan. Otherwise the private chat just opens.
        if (ui != null && ui.gameObject.activeSelf)
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal);
            Helpers.PrivateChat(m_info.m_id, (CommonEnum.Career_Type)m_info.m_career, m_info.m_name, m_info.m_level, m_info.m_fight, Online_State_Type.Offline);
            SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UISocialSystem, UIGuild>();
        }
        else
        {
            Helpers.PrivateChat(m_info.m_id, (CommonEnum.Career_Type)m_info.m_career, m_info.m_name, m_info.m_level, m_info.m_fight, Online_State_Type.Offline);
        }
    }
    /// <summary>
    /// 邀请好友
    /// </summary>
    public void InviterFriend()
    {
        c2gs_add_friend msg = new c2gs_add_friend();
        msg.player_id = m_info.m_id;
        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_add_friend);
    }
    /// <summary>
    /// 邀请组队
    /// </summary>
    public void InviterTeam()
    {
        ProtoNetWorkMessage.c2gs_invite_team invitemsg = new ProtoNetWorkMessage.c2gs_invite_team();
        invitemsg.invitee_id = m_info.m_id;
        SingleInstance.SingleInstance<MapServer>.instance.Send(invitemsg, GameCode.cmd_c2gs_invite_team);
    }
    /// <summary>
    /// 授予副会长
    /// </summary>
    public void ScendLeader()
    {
        //是否授予副会长提示
        string title = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70165), m_info.m_name);
        string determine = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001);   //确定
        string cancel = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002);    //取消
        // c2gs_op_role_league uses type to pick the operation: 1 here to promote, 4 to demote, 2
        // to kick, 3 to leave and 5 to dissolve; role_id names the target.
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancle, title, determine, delegate { c2gs_op_role_league msg = new c2gs_op_role_league(); msg.type = 1; msg.role_id = m_info.m_id; SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_op_role_league); SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }, cancel, delegate { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
    }
    /// <summary>
    /// 罢免副会长
    /// </summary>
    public void Exempt()
    {
        //是否罢免选中副会长
        string title = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70166), m_info.m_name);
        string determine = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001);   //确定
        string cancel = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002);    //取消
        // Sends type 4 for the stored member, only when the dialog is confirmed.
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancle, title, determine, delegate { c2gs_op_role_league msg = new c2gs_op_role_league(); msg.type = 4; msg.role_id = m_info.m_id; SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_op_role_league); SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }, cancel, delegate { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
    }
    /// <summary>
    /// 转让会长
    /// </summary>
    public void ChangeLeader()
    {
        //确定转让该成员为会长
        string TEXT = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70162);  //确定转让该成员为会长
        string determine = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001);   //确定
        string cancel = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002);    //取消
        // Transfer uses its own message, c2gs_change_leader_league, which carries only the
        // target's role_id.
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancle, TEXT, determine, delegate { c2gs_change_leader_league msg = new c2gs_change_leader_league(); msg.role_id = m_info.m_id; SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_change_leader_league); SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }, cancel, delegate { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
    }
    /// <summary>
    /// 踢出公会
    /// </summary>
    void KickOut()   //踢出公会
    {
        // This is private and reached only through the menu built in OperationButton; confirming
        // sends type 2 for the stored member.
        string title = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70170), m_info.m_name);
        string determine = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001);   //确定
        string cancel = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002);    //取消
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancle, title, determine, delegate { c2gs_op_role_league msg = new c2gs_op_role_league(); msg.type = 2; msg.role_id = m_info.m_id; SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_op_role_league); SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }, cancel, delegate { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
    }
}
