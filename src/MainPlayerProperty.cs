/*
 * Shows the player's gold, bound gold and coin amounts, refreshed at Start and on every
 * MainPlayerMoneyChange event. The coin label is coloured by how many whole ten-thousands of bound
 * coin the player holds.
 */
using UnityEngine;


public class MainPlayerProperty : MonoBehaviour
{
	[SerializeField]
	UILabel m_goldNum;
	[SerializeField]
	UILabel m_bindGoldNum;
	[SerializeField]
	UILabel m_coin;

	private void Awake()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
	}

	private void Start()
	{
		InitData(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData);
	}

	private void InitData(PlayerData data) 
	{
		// The labels come from UIHelper, and the colour reads the global player data, so the
		// passed argument does not change what is shown.
		m_goldNum.text = UIHelper.GetGold(false);
		m_bindGoldNum.text = UIHelper.GetBindGold(false);
		m_coin.text = UIHelper.GetCoin(false);
		// Integer division picks the colour tier. For example, 9,999 gives 0 (first tier) and
		// 250,000 gives 25 (third tier, under 100).
		int quotient = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin / 10000;
		if (quotient < 1)
		{
			this.m_coin.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
		}
		else if (quotient < 10)
		{
			this.m_coin.color = new Color(0.03529412f, 0.88235295f, 0.15294118f);
		}
		else if (quotient < 100)
		{
			this.m_coin.color = new Color(0.3529412f, 0.7058824f, 1f);
		}
		else if (quotient < 1000)
		{
			this.m_coin.color = new Color(1f, 0.3529412f, 0.92941177f);
		}
		else if (quotient < 10000)
		{
			this.m_coin.color = new Color(1f, 0.9529412f, 0.29411766f);
		}
		else
		{
			this.m_coin.color = new Color(0.84313726f, 0.07058824f, 0.07058824f);
		}
	}

	private void OnDestroy()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
	}
}
