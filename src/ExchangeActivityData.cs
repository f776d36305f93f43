/*
 * Models an exchange activity whose prizes can be claimed several times, up to a per-prize count,
 * with the number claimed kept in current. The constructor replaces the base-parsed prizes with
 * ExchangePrizeData copies. Open and each claim then mark a prize Yet once current reaches count,
 * and otherwise Can or Not according to isCanGet.
 */
using System.Collections.Generic;

public class ExchangeActivityData : RewardUsualActivityDataBase {
	public ExchangeActivityData(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.Exchange;
		m_isHaveCountdown = true;

		// Rebuilds the list with the same ids and indexes so that lookups through
		// GetActivityPrizeData can be cast to ExchangePrizeData; the base PrizeData entries are
		// dropped.
		List<PrizeData> prizeList = m_prize;
		m_prize = new List<PrizeData>();
		for (int i = 0; i < prizeList.Count; ++i) {
			ExchangePrizeData prizeData = new ExchangePrizeData(prizeList[i].id, prizeList[i].prizeIndex);
			m_prize.Add(prizeData);
		}
	}

	public override void Open() {
		base.Open();

		for (int i = 0; i < m_prize.Count; ++i) {
			ExchangePrizeData prizeData = GetActivityPrizeData(i + 1) as ExchangePrizeData;
			if (prizeData != null) {
				if (prizeData.count > prizeData.current)
					RewardStateChange(prizeData, prizeData.isCanGet ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
				else
					RewardStateChange(prizeData, ActivityPrizeState_Type.Yet);
			}
		}
	}

	public void SetPrizeCurrent(int prizeIndex, int number) {
		ExchangePrizeData prize = GetActivityPrizeData(prizeIndex) as ExchangePrizeData;
		if (prize != null) {
			prize.current = number;
		}
	}

	public override void RewardStateChange(int prizeIndex, ActivityPrizeState_Type prizeState, bool isRefreshPanel = true) {
		ExchangePrizeData prize = GetActivityPrizeData(prizeIndex) as ExchangePrizeData;
		// Only Yet reports on prizes with claims left are handled here; any other requested state
		// is ignored.
		if (prize != null && prizeState == ActivityPrizeState_Type.Yet && prize.count > prize.current) {
			// A claim adds one exchange: with count 3, current 1 becomes 2 and the prize stays Can
			// or Not, while current 2 becomes 3 and the prize turns Yet.
			if (prize.count > ++prize.current)
				RewardStateChange(prize, prize.isCanGet ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
			else
				RewardStateChange(prize, ActivityPrizeState_Type.Yet);
		}
	}

	/// <summary>
	/// Re-sorts and recomputes the reminder, then raises the refresh event even when no prize state
	/// changed, unlike the per-prize path.
	/// </summary>
	public void StateChange() {
		Sort();
		RewardStateChange();
		UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardStateChange, m_id);
	}
}
