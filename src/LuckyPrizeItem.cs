/*
 * Renders one reward row of an activity list and lets the player claim it. Init first lets the
 * base class store the activity and prize data. It then fills the reward props and styles the
 * icon, condition label, button and "received" marker according to prizeState. ButtonOnClick sends
 * c2gs_get_active_award and disables the button; a later Init restyles the row, and
 * ReceivePrizeFail re-enables the button. For Online activities, Update rewrites the prize label
 * every frame with the remaining time split into two parts.
 */
using System.Collections.Generic;
using UnityEngine;

public class LuckyPrizeItem : PrizeItem<RewardActivityDataBase, PrizeData>
{
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_condition;
    [SerializeField]
    private UIButton m_button;
    [SerializeField]
    private UISprite m_buttonSprite;
    [SerializeField]
    private UILabel m_prize;
    /// <summary>
    /// The Normal gradient and outline colours style reached and received rows, and the Disabled
    /// set styles rows not yet reached; m_normal and m_disabled colour the prize label.
    /// </summary>
    [SerializeField]
    private Color m_topNormal;
    [SerializeField]
    private Color m_bottomNormal;
    [SerializeField]
    private Color m_outlineNormal;
    [SerializeField]
    private Color m_topDisabled;
    [SerializeField]
    private Color m_bottomDisabled;
    [SerializeField]
    private Color m_outlineDisabled;
    [SerializeField]
    private Color m_normal;
    [SerializeField]
    private Color m_disabled;
    [SerializeField]
    private GameObject m_yetReceive;
    [SerializeField]
    private SpriteArray m_array;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<Prop> m_prop;

    public void ButtonOnClick()
    {
        LuckyTurntableActivityData activity = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
        // For a LuckyTurntableRanking row, claiming is refused while the LuckyTurntable activity
        // still has time left, that is, while endTime is after serverTime. A localized message is
        // shown instead.
        if ((activity != null) && ((activity.endTime - Helpers.serverTime) > 0L) && (base.m_activityData.type == Activity_Type.LuckyTurntableRanking))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904064));
        }
        else if (!Helpers.BagIsFull(base.m_data.props, true))
        {
            ProtoNetWorkMessage.c2gs_get_active_award obj2 = new ProtoNetWorkMessage.c2gs_get_active_award();
            obj2.id = base.activityId;
            obj2.order = base.prizeIndex;
            SingleInstance.SingleInstance<MapServer>.instance.Send(obj2, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);
            // The button is disabled right after sending to block repeated requests;
            // ReceivePrizeFail turns it back on.
            this.Disabled();
        }
    }

    private void Disabled()
    {
        this.m_button.isEnabled = false;
    }

    public override void Init(ActivityDataBase activityData, PrizeData data)
    {
        base.Init(activityData, data);
        if (base.m_data != null)
        {
            this.m_condition.text = base.m_data.conditionDes;
            // Constitute is given the reward count; the loop then sets the first props.Count
            // entries and resets any beyond that.
            Helpers.Constitute<Prop>(ref this.m_prop, base.m_data.props.Count, true);
            for (int i = 0; i < this.m_prop.Count; i++)
            {
                if (i < base.m_data.props.Count)
                {
                    this.m_prop[i].Set(base.m_data.props[i]);
                }
                else
                {
                    this.m_prop[i].Reset();
                }
            }
            this.m_grid.repositionNow = true;
            switch (base.m_data.prizeState)
            {
                case ActivityPrizeState_Type.Not:
                    // Online rows show a countdown instead of the generic "not reached" text. The
                    // condition is split by 60, so a condition of 150 formats as 2 and 30.
                    if (base.m_activityData.type == Activity_Type.Online)
                    {
                        this.m_icon.spriteName = this.m_array[UIRewardActivitySprite.PrizeNotReachedIcon];
                        this.m_condition.gradientTop = this.m_topDisabled;
                        this.m_condition.gradientBottom = this.m_bottomDisabled;
                        this.m_condition.effectColor = this.m_outlineDisabled;
                        this.m_button.gameObject.SetActive(true);
                        this.m_button.normalSprite = this.m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                        this.m_buttonSprite.spriteName = this.m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                        var onlineData = Online.data;
                        this.m_prize.text = string.Format(Helpers.Language(80035), base.m_data.condition / 60, base.m_data.condition % 60);
                        this.m_prize.color = Color.yellow;
                        // A row that has not been reached cannot be claimed, so its button is
                        // shown but disabled.
                        this.Disabled();
                        this.m_yetReceive.SetActive(false);
                        break;
                    }
                    this.m_icon.spriteName = this.m_array[UIRewardActivitySprite.PrizeNotReachedIcon];
                    this.m_condition.gradientTop = this.m_topDisabled;
                    this.m_condition.gradientBottom = this.m_bottomDisabled;
                    this.m_condition.effectColor = this.m_outlineDisabled;
                    this.m_button.gameObject.SetActive(true);
                    this.m_button.normalSprite = this.m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                    this.m_buttonSprite.spriteName = this.m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                    this.m_prize.text = Helpers.Language(730010);
                    this.m_prize.color = this.m_disabled;
                    this.Disabled();
                    this.m_yetReceive.SetActive(false);
                    break;

                // A claimable row gets normal colours and an enabled button.
                case ActivityPrizeState_Type.Can:
                    this.m_icon.spriteName = this.m_array[UIRewardActivitySprite.PrizeReachIcon];
                    this.m_condition.gradientTop = this.m_topNormal;
                    this.m_condition.gradientBottom = this.m_bottomNormal;
                    this.m_condition.effectColor = this.m_outlineNormal;
                    this.m_button.gameObject.SetActive(true);
                    this.m_button.normalSprite = this.m_array[UIRewardActivitySprite.PrizeReachButton];
                    this.m_buttonSprite.spriteName = this.m_array[UIRewardActivitySprite.PrizeReachButton];
                    this.m_prize.text = Helpers.Language(730009);
                    this.m_prize.color = this.m_normal;
                    this.Normal();
                    this.m_yetReceive.SetActive(false);
                    break;

                // A received row hides the button entirely and shows the received marker instead.
                case ActivityPrizeState_Type.Yet:
                    this.m_icon.spriteName = this.m_array[UIRewardActivitySprite.PrizeReachIcon];
                    this.m_condition.gradientTop = this.m_topNormal;
                    this.m_condition.gradientBottom = this.m_bottomNormal;
                    this.m_condition.effectColor = this.m_outlineNormal;
                    this.m_button.gameObject.SetActive(false);
                    this.m_yetReceive.SetActive(true);
                    break;
            }
        }
        // The row is activated even when the prize data is null.
        base.gameObject.SetActive(true);
    }

    private void Normal()
    {
        this.m_button.isEnabled = true;
    }

    public void ReceivePrizeFail()
    {
        this.Normal();
    }

    public void Update()
    {
        // Only Online rows that are still in the Not state are refreshed here; other states keep
        // the text Init gave them.
        if ((base.m_data != null) && (base.m_activityData.type == Activity_Type.Online))
        {
            if (base.m_data.prizeState == ActivityPrizeState_Type.Not)
            {
                // The remaining amount is the condition minus onlineTime, clamped at 0. For
                // example, a condition of 600 with an onlineTime of 570 leaves 30, shown as 0 and
                // 30. Once onlineTime passes the condition, the label stays at 0 and 0 until Init
                // restyles the row.
                int num = base.m_data.condition - SingleInstance.SingleInstance<ActivityManager>.instance.onlineTime;
                num = (num <= 0) ? 0 : num;
                this.m_prize.text = string.Format(Helpers.Language(80035), num / 60, num % 60);
            }
        }
    }
}
