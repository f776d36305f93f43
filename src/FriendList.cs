/*
 * Drives the friend list panel. Clicking a friend row opens a pop-up menu at that row, and its
 * entries invite the friend to a team or ask to delete them. The name box sends an add-friend
 * request by name. A delete goes through a confirmation hint, and only its confirm button sends
 * the delete message to the map server.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;

//*************************************************
//好友列表
//*************************************************
public class FriendList : UIControl
{
    [SerializeField]
    private UITable     m_table;            //表
    [SerializeField]
    private UIInput     m_input;            //名字输入框

    /// <summary>
    /// GetFriendItem scans these slots in order and skips any slot whose data is null.
    /// </summary>
    [SerializeField]
    private List<FriendListItem>
                        m_items;            //好友列表
    [SerializeField]
    private Menu        m_menu;             //菜单

    private static Action<string> m_addFriendToTeamDel;
    private static Action m_blackNameDel;

    //初始化
    private void Awake()
    {
    }

    private void OnDestroy()
    {
    }


    //显示
    public override void Show()
    {
        base.Show();
    }



    //好友点击
    private void FriendClick(FriendListItem item)
    {
        // Each click adds three entries, so clearing first keeps entries from an earlier click
        // from piling up. The lambdas capture this item, so each entry acts on the friend that was
        // clicked.
        m_menu.Clear();
        m_menu.AddItem(Helpers.Language(10124), s => 
        {
        });
        m_menu.AddItem(Helpers.Language(10127), s => //邀请组队
        {
            Helpers.InviteToTeam(item.data.friendId);
        });
        m_menu.AddItem(Helpers.Language(80020), s => //删除好友
        {
            DeleteFriend(item.data.friendId, item.data.name);
        });
        m_menu.SetPosition(item.transform.position);
        m_menu.Show(true);
    }

    //删除好友
    private void DeleteFriend(long playerId, string name)
    {
        // Opens a two-button alert with the friend's name formatted into its text. The first
        // button only closes it; the second closes it and then sends the delete request for
        // playerId.
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal)
            .SetHint(HintType.ALERT_LIFT, string.Format(Helpers.Language(80025), name), Helpers.Language(70002),
            ()=>{
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, Helpers.Language(70001),
            ()=>{
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                c2gs_del_friend info = new c2gs_del_friend();
                info.player_id = playerId;
                SingleInstance.SingleInstance<MapServer>.instance.Send(info, GameCode.cmd_c2gs_del_friend);
            });
    }

    //添加好友输入框
    public void MakeFriendOnClick()
    {
        // Sends whatever the name box holds, including an empty string, and then clears the box
        // right after the send.
        c2gs_add_friend_by_name info = new c2gs_add_friend_by_name();
        info.name = m_input.value;
        SingleInstance.SingleInstance<MapServer>.instance.Send(info, GameCode.cmd_c2gs_add_friend_by_name);

        m_input.value = string.Empty;
    }

    //更新好友
    private void UpdateFriend(Friend_Option_Type option, long friendId)
    {
        // An id with no bound row is ignored, and only the matching row redraws.
        FriendListItem item = GetFriendItem(friendId);
        if (item != null)
        {
            item.UpdateUI();
        }
    }
    
    //获取一个好友项
    private FriendListItem GetFriendItem(long friendId)
    {
        // An id of 0 returns null without scanning. Otherwise the first row whose data carries the
        // id is returned, so any later duplicates are never reached.
        if (friendId != 0)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                if (m_items[i].data != null && m_items[i].data.friendId == friendId)
                {
                    return m_items[i];
                }
            }
        }
        return null;
    }
}
