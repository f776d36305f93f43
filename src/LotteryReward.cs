/*
 * Shows the popup for a claimable lottery reward. OnShow re-enables the claim button and fills a
 * pool of Prop items from the activity's props. ReceiveOnClick sends the claim request only when
 * the bag check passes, then locks the button. Both the close and go-play buttons only hide the
 * popup.
 */
using DG.Tweening;
using SingleInstance;
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;

public class LotteryReward : MonoBehaviour
{
    [SerializeField]
    UILabel m_title = null;
    [SerializeField]
    UILabel m_tips = null;
    [SerializeField]
    UILabel m_goPlay = null;
    [SerializeField]
    UILabel m_receive = null;
    [SerializeField]
    UIButton m_receiveButton = null;

    [SerializeField]
    UIGrid m_grid = null;
    [SerializeField]
    List<Prop> m_item = null;

    private void Start()
    {
        m_title.text = Helpers.Language(Define.ID_Lottery_RewardReceiveTitle);
        m_tips.text = Helpers.Language(Define.ID_Lottery_RewardReceiveTips);
        m_goPlay.text = Helpers.Language(Define.ID_Lottery_RewardReceiveGoPlay);
        m_receive.text = Helpers.Language(Define.ID_Lottery_RewardReceive);
    }

    public void OnShow()
    {
        this.gameObject.SetActive(true);
        // Re-enables the claim button and its gradient, which ReceiveOnClick turned off after an
        // earlier claim.
        m_receive.applyGradient = true;
        m_receiveButton.isEnabled = true;

        LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
        if (data != null)
        {
            // Sizes the Prop pool to the reward count. The loop below reads data.props by pool
            // index, so the pool must not end up larger than props.
            Helpers.Constitute<Prop>(ref m_item, data.props.Count,true);

            for (int i = 0; i < m_item.Count; i++)
            {
                m_item[i].Set(data.props[i]);
            }

            // Repositions the grid after its contents change so the items line up.
            m_grid.Reposition();
        }
    }

    public void OnHide()
    {
        this.gameObject.SetActive(false);
    }

    public void GoPlayOnClick()
    {
        OnHide();
    }

    public void ReceiveOnClick()
    {
        LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
        // Sends nothing when the bag check reports full. Otherwise the claim is sent with the
        // activity id and order 1.
        if (data != null && !Helpers.BagIsFull(data.props,true))
        {
            c2gs_get_active_award award = new c2gs_get_active_award();
            award.id = data.id;
            award.order = 1;
            SingleInstance.SingleInstance<MapServer>.instance.Send(award, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);

            // Turning off the button and gradient blocks repeat claims until OnShow enables them
            // again.
            m_receive.applyGradient = false;
            m_receiveButton.isEnabled = false;
        }
    }

    public void CloseOnClick()
    {
        OnHide();
    }
}
