/*
 * Activity data for the recharge ranking. It keeps the player's rank and sets each prize's state
 * from that rank. Every state change becomes a RechargeRankingRewardStateChange event carrying the
 * activity id. Open and Close also raise events, which RechargeRankingBtn uses to show and hide
 * its entry button.
 */
using UnityEngine;

public class RechargeRankingActivityData : RewardUsualActivityDataBase
{
    private int m_ranking;

    public string args;

    public RechargeRankingActivityData(ActivityDef def) : base(def)
    {
        m_isHaveCountdown = true;

        // args fills the condition text in the RechargeRanking panel.
        this.args = m_def.m_args;
    }

    public int ranking
    {
        get { return m_ranking; }
        set
        {
            m_ranking = value;
        }
    }

    public override void Open()
    {
        base.Open();
        UIEventManager.instance.OnEvent<RechargeRankingActivityData>(UIEventEnum.RechargeRankingShow, this);
    }
    public override void Close()
    {
        base.Close();
        // Closing clears the manager's rank and money and sets every prize back to Not. The event
        // fires only if at least one prize was in another state.
        RechargeRankingManager.instance.m_myRank = 0;
        RechargeRankingManager.instance.m_myMoney = 0;
        bool stateChange = false;
        for (int i = 0; i < m_prize.Count; i++)
        {
            // Prizes are fetched by 1-based position, so i = 0 asks for position 1.
            PrizeData prizeData = GetActivityPrizeData(i + 1);
            if (prizeData.prizeState != ActivityPrizeState_Type.Not)
            {
                prizeData.prizeState = ActivityPrizeState_Type.Not;
                stateChange = true;
            }
        }
        if (stateChange)
            RewardStateChange();
        UIEventManager.instance.OnEvent<RechargeRankingActivityData>(UIEventEnum.RechargeRankingClose, this);
    }

    protected override void RewardStateChange()
    {
        base.RewardStateChange();

        // Raised after the base handling. PrizeList.StateChange compares this id with its own
        // data's id before redrawing.
        UIEventManager.instance.OnEvent<int>(UIEventEnum.RechargeRankingRewardStateChange, id);
    }

    public void SetRanking(int ranking)
    {
        m_ranking = ranking;

        bool stateChange = false;
        for (int i = 0; i < m_prize.Count; i++)
        {
            PrizeData prizeData = GetActivityPrizeData(i + 1);
            // The value is 0 when the rank lies within param1 to condition inclusive, otherwise 1.
            // For example, param1 4 and condition 10 give 0 for rank 7 and 1 for rank 11.
            ActivityPrizeState_Type state_Type = (ActivityPrizeState_Type)
                (m_ranking >= prizeData.param1 && m_ranking <= prizeData.condition ? 0 : 1);
            if (prizeData.prizeState != state_Type)
            {
                prizeData.prizeState = state_Type;
                stateChange = true;
            }
        }

        if (stateChange)
            RewardStateChange();
    }

    public void SetRankingState(int prizeIndex)
    {
        bool stateChange = false;
        // Marks only the first prize with a matching prizeIndex as Yet and stops. If none matches,
        // no event is raised.
        for (int i = 0; i < m_prize.Count; i++)
        {
            PrizeData prizeData = GetActivityPrizeData(i + 1);

            if(prizeData.prizeIndex == prizeIndex)
            {
                prizeData.prizeState = ActivityPrizeState_Type.Yet;
                stateChange = true;
                break;
            }
        }
        if (stateChange)
            RewardStateChange();
    }
}
