/*
 * One row of the new-server login activity, showing one login-count prize with its items and a
 * claim button. Init sets up the row from the prize state and the activity's login count: a
 * reached prize can be claimed, and an unreached prize whose condition is already passed by the
 * login count is offered for gold. ButtonOnClick checks bag space, then either sends a claim
 * request straight away or asks the player to confirm the gold cost first. After a request the
 * button stays disabled until the server answers: ReceivePrizeFail turns it back on, and a fresh
 * Init redraws the row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  新服登入抽獎
/// </summary>
public class NewServiceLoginPrizeItem : PrizeItem<NewServiceLoginActivityData, PrizeData>
{
    [SerializeField]
    private UISprite m_icon; // ICON
    [SerializeField]
    private UILabel m_condition; // 条件描述
    [SerializeField]
    private UILabel m_numberText; //抽獎數量文本
    /// <summary>
    /// Button position used in every state except the gold-purchase case, which moves it to
    /// m_offsetPos to make room for m_numberText.
    /// </summary>
    [SerializeField]
    private Vector3 m_normalPos; //按鈕正常座標
    [SerializeField]
    private Vector3 m_offsetPos; //按鈕偏移座標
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

            // Fills each Prop slot with one of the prize's items and resets any leftover slots.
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
            // Asks the grid to lay its items out again on its next update, since the number of
            // visible props may have changed.
            m_grid.repositionNow = true;

            switch (m_data.prizeState)
            {
                case ActivityPrizeState_Type.Not: //未达成
                    // The prize is not claimed normally, but when the login count is past the
                    // condition it is offered for gold. Condition 3 with 5 logins takes this
                    // branch; with exactly 3 logins it does not, because the test is strictly
                    // greater.
                    if(m_activityData.loginNum > m_data.condition)
                    {
                        m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                        m_condition.gradientTop = m_topNormal;
                        m_condition.gradientBottom = m_bottomNormal;
                        m_condition.effectColor = m_outlineNormal;

                        m_numberText.gameObject.SetActive(true);
                        // Shows the gold price that ButtonOnClick later checks against the
                        // player's gold.
                        m_numberText.text = m_activityData.GetGold(m_data.prizeIndex).ToString();

                        m_button.transform.localPosition = m_offsetPos;
                        m_button.gameObject.SetActive(true);
                        m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                        m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];
                        m_prize.text = Helpers.Language(740001);
                        m_prize.color = m_normal;
                        Normal();

                        m_yetReceive.SetActive(false);

                    }
                    else
                    {
                        // Condition not passed: dimmed icon and colours, generic not-reached text
                        // and a disabled button.
                        m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedIcon];
                        m_condition.gradientTop = m_topDisabled;
                        m_condition.gradientBottom = m_bottomDisabled;
                        m_condition.effectColor = m_outlineDisabled;

                        m_numberText.gameObject.SetActive(false);

                        m_button.transform.localPosition = m_normalPos;
                        m_button.gameObject.SetActive(true);
                        m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                        m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                        m_prize.text = Helpers.Language(730010);
                        m_prize.color = m_disabled;
                        Disabled();

                        m_yetReceive.SetActive(false);
                    }

                    break;
                // Reached: full colours, the claim text and an enabled button that sends the
                // request without a confirm step.
                case ActivityPrizeState_Type.Can: //可领取
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                    m_condition.gradientTop = m_topNormal;
                    m_condition.gradientBottom = m_bottomNormal;
                    m_condition.effectColor = m_outlineNormal;

                    m_numberText.gameObject.SetActive(false);

                    m_button.transform.localPosition = m_normalPos;
                    m_button.gameObject.SetActive(true);
                    m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_prize.text = Helpers.Language(730009);
                    m_prize.color = m_normal;
                    Normal();

                    m_yetReceive.SetActive(false);
                    break;
                // Claimed: hides the button and shows the claimed marker instead.
                case ActivityPrizeState_Type.Yet: //已领取
                    m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                    m_condition.gradientTop = m_topNormal;
                    m_condition.gradientBottom = m_bottomNormal;
                    m_condition.effectColor = m_outlineNormal;

                    m_numberText.gameObject.SetActive(false);

                    m_button.transform.localPosition = m_normalPos;
                    m_button.gameObject.SetActive(false);
                    m_yetReceive.SetActive(true);
                    break;
            }
        }
        // Runs even when no prize data was given, so a row that UnInit hid becomes visible again
        // on every Init.
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 领取奖励失败
    /// </summary>
    public void ReceivePrizeFail()
    {
        // Called by the panel when the server rejects the claim, so the player can press again.
        Normal();
    }

    /// <summary>
    /// 按钮点击回调
    /// </summary>
    public void ButtonOnClick()
    {
        // A full bag stops the click before any dialog or request; when there is space, the state
        // decides what happens.
        if (Helpers.BagIsFull(m_data.props, true) == false)
        {
            switch (m_data.prizeState)
            {
                case ActivityPrizeState_Type.Not: //未达成
                    // Compares the player's gold with the price this activity gives for this prize
                    // index.
                    if (Helpers.playerData.m_gold < m_activityData.GetGold(m_data.prizeIndex))
                    {
                        // Not enough gold: the first button only closes the hint, the second
                        // closes it and opens the recharge screen.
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
                        // Enough gold: asks the player to confirm the price before anything is
                        // sent.
                        UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).
                            SetHint(HintType.Correct,
                            string.Format(Helpers.Language(740002), m_activityData.GetGold(m_data.prizeIndex)),
                            Helpers.Language(70002),
                            () =>
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            },
                            Helpers.Language(70001),
                            () =>
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                                // The request carries the activity id and the prize index; the
                                // button is disabled until a server answer re-enables it or
                                // redraws the row.
                                ProtoNetWorkMessage.c2gs_get_active_award message = new ProtoNetWorkMessage.c2gs_get_active_award();
                                message.id = activityId;
                                message.order = prizeIndex;
                                MapServer.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);
                                Disabled();
                            });
                    }
                    break;
                case ActivityPrizeState_Type.Can: //可领取
                    {
                        // A reached prize is requested straight away without a confirm dialog.
                        ProtoNetWorkMessage.c2gs_get_active_award message = new ProtoNetWorkMessage.c2gs_get_active_award();
                        message.id = activityId;
                        message.order = prizeIndex;
                        MapServer.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);
                        Disabled();
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// 按钮正常状态
    /// </summary>
    private void Normal()
    {
        // Used after a rejected claim and when a row is drawn as claimable.
        m_button.isEnabled = true;
    }

    /// <summary>
    /// 按钮无效状态
    /// </summary>
    private void Disabled()
    {
        // Used right after a claim is sent and for prizes whose condition is not yet met.
        m_button.isEnabled = false;
    }
}
