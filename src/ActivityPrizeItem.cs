/*
 * Shows one reward row of an activity: the condition text, the reward props, and a claim button
 * whose sprite, text and enabled flag follow the prize state. The owning panel calls Init again
 * whenever its data changes. For Online activities whose prize is not yet reached, Update keeps
 * the remaining-time text live. ButtonOnClick sends the claim request and disables the button.
 * ReceivePrizeFail re-enables it, and the next Init shows a successful claim.
 */
using SingleInstance;
using UnityEngine;
using System.Collections.Generic;
using UIInterfaces;
using System;

//领取活动奖励的奖品子对象
public class ActivityPrizeItem : PrizeItem<RewardActivityDataBase, PrizeData>
{
    [SerializeField]
    private UISprite m_icon;

    [SerializeField]
    private UILabel m_condition;

    [SerializeField]
    private UIButton m_button;

    /// <summary>
    /// Set together with m_button.normalSprite in every state that shows the button, so the sprite
    /// drawn now and the sprite the button returns to stay the same.
    /// </summary>
    [SerializeField]
    private UISprite m_buttonSprite;

    /// <summary>
    /// Status text beside the button: a countdown for Online activities not yet reached, a language
    /// string otherwise, and left untouched in the Yet state.
    /// </summary>
    [SerializeField]
    private UILabel m_prize;

    /// <summary> 正常时条件渐变色顶部颜色 </summary>
    [SerializeField]
    private Color m_topNormal;
    /// <summary> 正常时条件渐变色下面颜色 </summary>
    [SerializeField]
    private Color m_bottomNormal;

    /// <summary> 正常时条件描边色 </summary>
    [SerializeField]
    private Color m_outlineNormal;

    /// <summary> 未达到时条件渐变色顶部颜色 </summary>
    [SerializeField]
    private Color m_topDisabled;

    /// <summary> 未达到时条件渐变色下面颜色 </summary>
    [SerializeField]
    private Color m_bottomDisabled;

    /// <summary> 未达到时条件描边色 </summary>
    [SerializeField]
    private Color m_outlineDisabled;

    /// <summary> 条件已经达到时的显示颜色 </summary>
    [SerializeField]
    private Color m_normal;

    /// <summary> 条件未达到时的颜色 </summary>
    [SerializeField]
    private Color m_disabled;

    /// <summary> 已经领取 </summary>
    [SerializeField]
    private GameObject m_yetReceive;

    /// <summary> 精灵数组 </summary>
    [SerializeField]
    private SpriteArray m_array;

    /// <summary> 格子对象 </summary>
    [SerializeField]
    private UIGrid m_grid;

    /// <summary> 奖励道具 </summary>
    [SerializeField]
    private List<Prop> m_prop;

    /// <summary>
    /// m_data and m_activityData are read only after base.Init runs; when m_data is null, the row
    /// is still made active with whatever it showed before.
    /// </summary>
    public override void Init(ActivityDataBase activityData, PrizeData data)
    {
        base.Init(activityData, data);
        if (m_data != null)
        {
            m_condition.text = m_data.conditionDes;

            #region 设置奖励道具
            // Constitute gets the list by ref and the props count; the loop fills the first
            // props.Count entries and resets any extra ones, so props left from an earlier Init
            // are cleared.
            Helpers.Constitute(ref m_prop, m_data.props.Count, true);
            for (int i = 0; i < m_prop.Count; i++)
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
            #endregion

            // Asks the grid to lay out again, because the number of filled props may have changed.
            m_grid.repositionNow = true;

            switch (m_data.prizeState)
            {
                case ActivityPrizeState_Type.Not: //条件不满足
                    {
                        // Only the Online type gets a time text; every other activity type uses
                        // the default branch, which differs only in m_prize's text and colour.
                        switch (m_activityData.type)
                        {
                            case Activity_Type.Online: 
                                m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedIcon];

                                m_condition.gradientTop = m_topDisabled;
                                m_condition.gradientBottom = m_bottomDisabled;
                                m_condition.effectColor = m_outlineDisabled;

                                m_button.gameObject.SetActive(true);
                                m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                                m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedButton];

                                // condition is split into minutes and seconds, e.g. 125 gives 2
                                // and 5; Update overwrites this text every frame with the time
                                // left.
                                m_prize.text = string.Format(Helpers.Language(80035), m_data.condition / 60, m_data.condition % 60);
                                m_prize.color = Color.yellow;

                                // A row whose condition is not met keeps its button visible but
                                // not clickable.
                                Disabled();

                                m_yetReceive.SetActive(false);
                                break;

                            default:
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
                        }
                    }
                    break;
                case ActivityPrizeState_Type.Can: //条件满足，可领取
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];

                    m_condition.gradientTop = m_topNormal;
                    m_condition.gradientBottom = m_bottomNormal;
                    m_condition.effectColor = m_outlineNormal;

                    m_button.gameObject.SetActive(true);
                    m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];

                    m_prize.text = Helpers.Language(730009);
                    m_prize.color = m_normal;

                    // Re-enables the button in case an earlier click left it disabled.
                    Normal();

                    m_yetReceive.SetActive(false);
                    break;
                case ActivityPrizeState_Type.Yet: //已经领取
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];

                    m_condition.gradientTop = m_topNormal;
                    m_condition.gradientBottom = m_bottomNormal;
                    m_condition.effectColor = m_outlineNormal;
                    // Claimed rows hide the button and show the claimed marker; m_prize and the
                    // enabled flag keep whatever the last state set.
                    m_button.gameObject.SetActive(false);
                    m_yetReceive.SetActive(true);
                    break;
            }
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs each frame, but only Online prizes still in the Not state change. With condition 300
    /// and onlineTime 290, 10 seconds are left and the text gets 0 and 10; a negative remainder is
    /// clamped to 0.
    /// </summary>
    public void Update()
    {
        if (m_data != null)
        {
            switch (m_activityData.type)
            {
                case Activity_Type.Online:
                    if (m_data.prizeState == ActivityPrizeState_Type.Not)
                    {
                        int time = m_data.condition - SingleInstance<ActivityManager>.instance.onlineTime;
                        time = time <= 0 ? 0 : time;
                        m_prize.text = string.Format(Helpers.Language(80035), time / 60, time % 60);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 领取奖励失败
    /// </summary>
    public void ReceivePrizeFail()
    {
        Normal();
    }

    public void ButtonOnClick()
    {
        // Nothing is sent when BagIsFull reports the bag full for these props. The request carries
        // the activity id and this row's prizeIndex as order; panels use prizeIndex to find this
        // row again in ReceivePrizeFail and PrizeRefresh.
        if (!Helpers.BagIsFull(m_data.props, true))
        {
            ProtoNetWorkMessage.c2gs_get_active_award message = new ProtoNetWorkMessage.c2gs_get_active_award();
            message.id = activityId;
            message.order = prizeIndex;
            SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);

            // 临时禁用按钮
            // 领取失败解禁
            // 领取成功刷新时可以判定
            Disabled();
        }
    }

    private void Normal()
    {
        // 启用按钮
        m_button.isEnabled = true;
    }

    private void Disabled()
    {
        // 禁用按钮
        m_button.isEnabled = false;
    }
}
