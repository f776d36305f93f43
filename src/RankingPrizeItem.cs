/*
 * One row of a ranking activity, showing one prize's condition, description, items and a claim
 * button. Init chooses the description text from the prize index and sets icon, colours and button
 * from the prize state. A click checks bag space and then sends a claim request at once, with no
 * confirm dialog. The button stays disabled until ReceivePrizeFail re-enables it or a new Init
 * redraws the row.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  天榜排行活动
/// </summary>
public class RankingPrizeItem : PrizeItem<RewardActivityDataBase, PrizeData>
{
    [SerializeField]
    private UISprite m_icon; // ICON
    [SerializeField]
    private UILabel m_condition; // 条件描述
    [SerializeField]
    private UILabel m_des; // 描述
    [SerializeField]
    private UIButton m_button; // 领取按钮
    [SerializeField]
    private UISprite m_buttonSprite; // 领取按钮蒙文字
    [SerializeField]
    private UILabel m_prize; // 奖励描述

    [SerializeField]
    private Color m_topNormal; // 达成正常渐变顶端颜色
    [SerializeField]
    private Color m_bottomNormal; // 达成正常渐变底端颜色
    [SerializeField]
    private Color m_outlineNormal; // 达成描边颜色

    [SerializeField]
    private Color m_topDisabled; // 未达成渐变顶端颜色
    [SerializeField]
    private Color m_bottomDisabled; // 未达成渐变底端颜色
    [SerializeField]
    private Color m_outlineDisabled; // 未达成描边颜色

    [SerializeField]
    private Color m_normal; // 正常文本颜色
    [SerializeField]
    private Color m_disabled; // 无效果文本颜色

    [SerializeField]
    private GameObject m_yetReceive; // 已领取
    [SerializeField]
    private SpriteArray m_array; // 图

    [SerializeField]
    private UIGrid m_grid; // 道具网格
    [SerializeField]
    private List<Prop> m_prop; // 道具

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init(ActivityDataBase activityData, PrizeData data)
    {
        base.Init(activityData, data);
        if (m_data != null)
        {
            m_condition.text = m_data.conditionDes;
            // Index 1 shows the raw description. Other indices wrap it in a localized format, or
            // show a fixed fallback text when the description is empty.
            if (m_data.prizeIndex == 1)
            {
                m_des.text = m_data.des;
            }
            else
            {
                if (string.IsNullOrEmpty(m_data.des))
                {
                    m_des.text = Helpers.Language(901916);
                }
                else
                {
                    // Turns each literal two-character "/n" in the formatted text into a real line
                    // break.
                    m_des.text = string.Format(Helpers.Language(901910), m_data.des).Replace("/n", "\n");
                }
            }

            // Fills each Prop slot with one of the prize's items, resets any extra slots, then
            // flags the grid to lay out again.
            Helpers.Constitute(ref m_prop, m_data.props.Count);
            for (int i = 0; i < m_prop.Count; ++i)
            {
                if (i < m_data.props.Count)
                {
                    m_prop[i].Set(m_data.props[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }
            m_grid.repositionNow = true;

            switch (m_data.prizeState)
            {
                // Not reached: dimmed look and a disabled button.
                case ActivityPrizeState_Type.Not: //未达成
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedIcon];
                    m_condition.gradientTop = m_topDisabled;
                    m_condition.gradientBottom = m_bottomDisabled;
                    m_condition.effectColor = m_outlineDisabled;

                    m_button.gameObject.SetActive(true);
                    m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                    m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                    m_prize.text = Helpers.Language(730010);
                    m_prize.color = m_disabled;
                    Disabled();

                    m_yetReceive.SetActive(false);
                    break;
                // Reached: full colours and an enabled claim button.
                case ActivityPrizeState_Type.Can: //可领取
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                    m_condition.gradientTop = m_topNormal;
                    m_condition.gradientBottom = m_bottomNormal;
                    m_condition.effectColor = m_outlineNormal;

                    m_button.gameObject.SetActive(true);
                    m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_prize.text = Helpers.Language(730009);
                    m_prize.color = m_normal;
                    Normal();

                    m_yetReceive.SetActive(false);
                    break;
                // Claimed: the button is hidden and the claimed marker shown.
                case ActivityPrizeState_Type.Yet: //已领取
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                    m_condition.gradientTop = m_topNormal;
                    m_condition.gradientBottom = m_bottomNormal;
                    m_condition.effectColor = m_outlineNormal;

                    m_button.gameObject.SetActive(false);
                    m_yetReceive.SetActive(true);
                    break;
            }
        }
        // Shows the row on every Init, undoing a hide from UnInit.
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 领取奖励失败
    /// </summary>
    public void ReceivePrizeFail()
    {
        // Re-enables the button after the server rejects the claim.
        Normal();
    }

    /// <summary>
    /// 按钮点击回调
    /// </summary>
    public void ButtonOnClick()
    {
        // The click does not check the prize state; a full bag stops it, and otherwise the request
        // is sent and the button disabled until the server answers.
        if (Helpers.BagIsFull(m_data.props, true) == false)
        {
            ProtoNetWorkMessage.c2gs_get_active_award message = new ProtoNetWorkMessage.c2gs_get_active_award();
            message.id = activityId;
            message.order = prizeIndex;
            MapServer.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);
            Disabled();
        }
    }

    /// <summary>
    /// 按钮正常状态
    /// </summary>
    private void Normal()
    {
        m_button.isEnabled = true;
    }

    /// <summary>
    /// 按钮无效状态
    /// </summary>
    private void Disabled()
    {
        m_button.isEnabled = false;
    }
}
