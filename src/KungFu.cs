/*
 * Shows the player's score, kill count and ranking in the contest, the reward items those earn,
 * and a countdown to the end. Data arrives through the KungFuOpen event, is stored in m_data and
 * drawn once by UpdateInfo, while Update rewrites only the countdown every frame.
 */
using UnityEngine;
using LitJson;
using ProtoNetWorkMessage;

/// <summary>
/// 比武.
/// </summary>
public class KungFu : TargetBase
{
	public override void OnStart ()
	{
		base.OnStart ();
		SingleInstance<UIEventManager>.instance.AddEvent<KungFuActivityData> (UIEventEnum.KungFuOpen, KungFuOpen);
	}

	void OnDestroy ()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<KungFuActivityData> (UIEventEnum.KungFuOpen, KungFuOpen);
	}

	// 比武打开.
	void KungFuOpen (KungFuActivityData data)
	{
		m_data = data;
		UpdateInfo ();
	}

	// 更新信息.
	void UpdateInfo ()
	{
		if (m_data != null) {
			m_score.text = string.Format (Helpers.Language (30111), m_data.score);
			m_killNumber.text = string.Format (Helpers.Language (30112), m_data.killNumber);
			m_ranking.text = string.Format (Helpers.Language (30113), m_data.ranking);

			for (int i = 0; i < m_prop.Length; i++) {
				if (i < m_data.props.Count) {
					switch (i) {
					case 0:
					case 1:
						// Slots 0 and 1 pay the score times the item's rate, capped at the slot's
						// limit.
						int limit = m_data.GetLimit (i);
						int number1 = m_data.score * m_data.GetRate (m_data.props [i].id);
						number1 = number1 <= limit ? number1 : limit;
						m_data.props [i].UpdateNumber (number1);
						break;
					case 2:
						int limit2 = m_data.GetLimit (i);
						// Slot 2 pays one tenth of the score rounded up, times the rate, then
						// capped: score 45 gives 5, rate 2 gives 10, and a limit of 8 leaves 8.
						int number2 = Mathf.CeilToInt (m_data.score * 0.1f) * m_data.GetRate (m_data.props [i].id);
						number2 = number2 <= limit2 ? number2 : limit2;
						m_data.props [i].UpdateNumber (number2);
						break;
					}
					// Items from index 3 on are shown with their existing numbers; slots beyond
					// the item count are reset.
					m_prop [i].Set (m_data.props [i]);
				} else {
					m_prop [i].Reset ();
				}
			}
			m_grid.Reposition ();
		}
	}

	void Update ()
	{
		if (m_data != null) {
			int countdown = m_data.endTime - (int)Helpers.serverTime;
			countdown = countdown <= 0 ? 0 : countdown;
			// The localized text marks line breaks as "/n", which are turned into real newlines;
			// the remaining seconds are clamped at zero and split into minutes and seconds.
			m_countdown.text = string.Format (Helpers.Language (400035).Replace ("/n", "\n"), (int)(countdown / 60), (int)(countdown % 60));
		}
	}

	// 标签 - 历史分数.
	[SerializeField] UILabel m_score;
	// 标签 - 击杀.
	[SerializeField] UILabel m_killNumber;
	// 标签 - 排名.
	[SerializeField] UILabel m_ranking;
	// 网格.
	[SerializeField] UIGrid m_grid;
	// 道具.
	[SerializeField] Prop[] m_prop;
	// 倒计时.
	[SerializeField] UILabel m_countdown;
	// 数据.
	KungFuActivityData m_data;
}
