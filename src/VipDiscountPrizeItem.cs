/*
 * One row of a VIP discount activity, where a prize is bought with gold at a discounted price once
 * the player's VIP level matches its condition. Init shows the original price from param1, the
 * discounted price from param2, and sets icon, colours and button from the prize state. In the
 * not-reached state the button stays enabled, so a click explains why the prize cannot be bought
 * yet. In the reachable state a click checks gold, asks the player to confirm the price, and only
 * then checks bag space and sends the request.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  VIP优惠活动
/// </summary>
public class VipDiscountPrizeItem : PrizeItem<RewardActivityDataBase, PrizeData>
{
    [SerializeField]
    private UISprite m_icon; // ICON
    [SerializeField]
    private UILabel m_condition; // 条件描述
    [SerializeField]
    private UIButton m_button; // 领取按钮
    [SerializeField]
    private UISprite m_buttonSprite; // 领取按钮蒙文字
    /// <summary>
    /// Original price from param1, drawn in the disabled colour in every state.
    /// </summary>
    [SerializeField]
    private UILabel m_price1; // 划线原价
    /// <summary>
    /// Discounted price from param2; drawn in the normal colour only once the prize is reachable.
    /// </summary>
    [SerializeField]
    private UILabel m_price2; // 优惠金额
    [SerializeField]
    private UIGrid m_grid; // 道具网格
    [SerializeField]
    private List<Prop> m_prop; // 道具
    [SerializeField]
    private SpriteArray m_array; // 图
    [SerializeField]
    private GameObject m_yetReceive; // 已领取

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

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init(ActivityDataBase activityData, PrizeData data)
    {
        base.Init(activityData, data);
        if (m_data != null)
        {
            m_condition.text = m_data.conditionDes;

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
                case ActivityPrizeState_Type.Not: //未达成
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedIcon];
                    m_condition.gradientTop = m_topDisabled;
                    m_condition.gradientBottom = m_bottomDisabled;
                    m_condition.effectColor = m_outlineDisabled;

                    m_button.gameObject.SetActive(true);
                    m_price1.gameObject.SetActive(true);
                    m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                    m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                    m_price1.text = m_data.param1.ToString();
                    m_price1.color = m_disabled;
                    m_price2.text = m_data.param2.ToString();
                    m_price2.color = m_disabled;
                    // The button stays enabled even though the prize is not reached, so
                    // ButtonOnClick can tell the player why.
                    Normal();

                    m_yetReceive.SetActive(false);
                    break;
                case ActivityPrizeState_Type.Can: //可领取
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                    m_condition.gradientTop = m_topNormal;
                    m_condition.gradientBottom = m_bottomNormal;
                    m_condition.effectColor = m_outlineNormal;

                    m_button.gameObject.SetActive(true);
                    m_price1.gameObject.SetActive(true);
                    m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_price1.text = m_data.param1.ToString();
                    m_price1.color = m_disabled;
                    m_price2.text = m_data.param2.ToString();
                    m_price2.color = m_normal;
                    Normal();

                    m_yetReceive.SetActive(false);
                    break;
                // Claimed: the button and the original price are hidden and the claimed marker is
                // shown.
                case ActivityPrizeState_Type.Yet: //已领取
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                    m_condition.gradientTop = m_topNormal;
                    m_condition.gradientBottom = m_bottomNormal;
                    m_condition.effectColor = m_outlineNormal;

                    m_button.gameObject.SetActive(false);
                    m_price1.gameObject.SetActive(false);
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
        Normal();
    }

    /// <summary>
    /// 按钮点击回调
    /// </summary>
    public void ButtonOnClick()
    {
        switch (m_data.prizeState)
        {
            case ActivityPrizeState_Type.Not: //未达成
                // Compares VIP level with the condition. With condition 5, level 7 gets a
                // one-button hint, level 3 gets a prompt naming level 5 with a recharge option,
                // and level 5 gets no dialog at all.
                if(Helpers.playerData.m_vipLevel > m_data.condition)
                {
                    UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).
                           SetHint(HintType.Wrong,
                           Helpers.Language(30406),
                           Helpers.Language(70001),
                           () =>
                           {
                               UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                           });
                }
                else if (Helpers.playerData.m_vipLevel < m_data.condition)
                {
                    UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).
                          SetHint(HintType.Correct,
                          string.Format(Helpers.Language(30404), m_data.condition),
                          Helpers.Language(70002),
                          () =>
                          {
                              UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                          },
                          Helpers.Language(70339),
                          () =>
                          {
                              UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                              Helpers.instance.OpenRecharge();
                          });
                }
                break;
            case ActivityPrizeState_Type.Can: //可领取
                // Checks that the player has enough gold for the discounted price param2.
                if(Helpers.playerData.m_gold < m_data.param2)
                {
                    UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).
                            SetHint(HintType.Correct,
                            Helpers.Language(100016),
                            Helpers.Language(70002),
                            () =>
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            },
                            Helpers.Language(70339),
                            () =>
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                                Helpers.instance.OpenRecharge();
                            });
                }
                else
                {
                    // Confirm dialog built from the price and the required VIP level; nothing is
                    // sent until the player confirms.
                    UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).
                           SetHint(HintType.Correct,
                           string.Format(Helpers.Language(30402), m_data.param2, m_data.condition),
                           Helpers.Language(70002),
                           () =>
                           {
                               UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                           },
                           Helpers.Language(70001),
                           () =>
                           {
                               UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                               // Bag space is checked only after confirming; with a full bag the
                               // dialog closes and no request is sent.
                               if (Helpers.BagIsFull(m_data.props, true) == false)
                               {
                                   ProtoNetWorkMessage.c2gs_get_active_award message = new ProtoNetWorkMessage.c2gs_get_active_award();
                                   message.id = activityId;
                                   message.order = prizeIndex;
                                   // The button stays disabled until ReceivePrizeFail re-enables
                                   // it or a new Init redraws the row.
                                   MapServer.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);
                                   Disabled();
                               }
                           });
                }
                break;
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
