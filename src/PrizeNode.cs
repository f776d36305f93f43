/*
 * Draws one reward tier: its condition text, its item icons and a claim button whose look follows
 * the prize state. Clicking the button sends a claim request for this prize to the map server. It
 * does not send if the recharge ranking activity still has time left or the bag check reports
 * full. PrizeList calls Init for each prize and redraws every node when prize states change.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrizeNode : PrizeItem<RewardActivityDataBase, PrizeData> {
    [SerializeField]
    private UILabel m_orderNum;

    [SerializeField]
    private GameObject m_isGet;

    [SerializeField]
    private UIButton m_btn;

    [SerializeField]
    private UISprite m_btnSprite;

    [SerializeField]
    private UILabel m_btnLabel;

    [SerializeField]
    private List<Prop> m_prop;

    [SerializeField]
    private UIGrid m_grid;


    [SerializeField]
    private UISprite m_backSprite;

    public override void Init(ActivityDataBase activityData, PrizeData data)
    {
        // m_data is read only after base.Init has run with the same arguments.
        base.Init(activityData, data);

        if (null != m_data)
        {
            m_orderNum.text = m_data.conditionDes;

            // 物品
            Helpers.Constitute(ref m_prop, m_data.props.Count);
            // Prop slots beyond this prize's item count are Reset, so a reused node shows no old
            // items.
            for (var i = 0; i < m_prop.Count; i++)
            {
                if (i < m_data.props.Count)
                    m_prop[i].Set(m_data.props[i]);
                else
                    m_prop[i].Reset();
            }

            m_grid.repositionNow = true;

            // The button is shown and the got-marker hidden first, so only the Yet case has to
            // swap them.
            m_btn.gameObject.SetActive(true);
            m_isGet.gameObject.SetActive(false);

            // Not leaves the button visible but disabled, Can enables it, and Yet replaces it with
            // the got-marker.
            switch (m_data.prizeState)
            {
                case ActivityPrizeState_Type.Not:
                    {
                        BtnDisable();
                        m_btnSprite.spriteName = "button_liaotian1-2";
                        m_btnLabel.text = Helpers.instance.GetLanguageString(730010);
                    }
                    break;
                case ActivityPrizeState_Type.Can:
                    {
                        BtnNormol();
                        m_btnSprite.spriteName = "button_liaotian1-3";
                        m_btnLabel.text = Helpers.instance.GetLanguageString(730009);
                    }
                    break;
                case ActivityPrizeState_Type.Yet:
                    {
                        m_btn.gameObject.SetActive(false);
                        m_isGet.gameObject.SetActive(true);
                    }
                    break;
            }
        }
    }

    // 领取按钮点击事件
    public void BtnClickCallback()
    {
        RechargeRankingActivityData data = ActivityManager.instance.GetActivity(Activity_Type.RechargeRanking) as RechargeRankingActivityData;
        // A positive endTime minus serverTime means time remains. Claims for the ranking activity
        // are refused with a message until it has ended.
        if(data.endTime - Helpers.serverTime > 0
            && m_activityData.type == Activity_Type.RechargeRanking)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(80000073));
            return;
        }

        // When the bag check reports full, no request is sent and the button keeps its current
        // state.
        if (!Helpers.BagIsFull(m_data.props))
        {
            ProtoNetWorkMessage.c2gs_get_active_award m = new ProtoNetWorkMessage.c2gs_get_active_award();

            m.id = activityId;
            m.order = prizeIndex;

            MapServer.instance.Send(m, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);

            // Disabled right after sending so a second click sends no second request. The next
            // Init redraws the button from the prize state.
            BtnDisable();
        }
    }
    private void BtnNormol()
    {
        m_btn.isEnabled = true;
    }
    private void BtnDisable()
    {
        m_btn.isEnabled = false;
    }
}
