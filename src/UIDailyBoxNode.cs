/*
 * One liveness reward box. Ref checks DailyManager to see whether the threshold is reached and
 * whether the reward bit is set, then picks sprites, label colour and marker from that. Click
 * shows the box item's tips and, while the box is unclaimed, also sends a claim request for its
 * id.
 */
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class UIDailyBoxNode : MonoBehaviour
{
	[SerializeField]
	private UISprite m_spr;

	[SerializeField]
	private UISprite m_tr1;

	[SerializeField]
	private UISprite m_tr2;

	[SerializeField]
	private UISprite m_box;

	[SerializeField]
	private UISprite m_get;

	[SerializeField]
	private UILabel m_number;

	[SerializeField]
	private UIButton m_button;

	[SerializeField]
	private GameObject m_pir;

	private LivenessInfoData m_data;

    private bool bOpen;

	public void Ref(LivenessInfoData data)
	{
		m_data = data;

		bool bShow = data.m_def.m_liveness <= DailyManager.instance.m_livenessNow;

		// Bit m_id of m_livenessAward marks the box as claimed. For example, 5 (binary 101) sets
		// bits 0 and 2, so box id 2 is claimed and id 1 is not.
		bOpen = ((DailyManager.instance.m_livenessAward >> data.m_def.m_id) & 1) == 1;
		m_get.gameObject.SetActive(bOpen);
		if (bOpen)
		{
			m_button.enabled = true;
			m_pir.SetActive(false);
		}
		else
		{
			if (bShow)
			{
				m_button.enabled = true;
				// The marker shows only for a box that is reached but not yet claimed.
				m_pir.SetActive(true);
			}
			else
			{
				m_button.enabled = true;
				m_pir.SetActive(false);
			}
		}
		if (bShow)
		{
			m_spr.spriteName = "fra_jianglikuang6";
			m_tr1.spriteName = "fra_jianglikuangzhuanshi2";
			m_tr2.spriteName = "fra_jianglikuangzhuanshi2";
            m_number.text = "[09e127]" + data.m_def.m_liveness.ToString() + "[-]";
		}
		else
		{
			m_spr.spriteName = "fra_jianglikuang5";
			m_tr1.spriteName = "fra_jianglikuangzhuanshi1";
			m_tr2.spriteName = "fra_jianglikuangzhuanshi1";
            m_number.text = data.m_def.m_liveness.ToString();
		}
		// The box icon keeps its previous sprite when the item id is not in the item table.
		ItemDef def = ItemDefManager.instance.GetDataByID(m_data.m_def.m_boxItemId);
		if(def != null)
		{
			m_box.spriteName = def.m_bagicon;
		}
		
	}

	public void Click()
	{
		if (bOpen)
		{
            UIManager.instance.OpenUI<UIGoodsTips>().ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, new Item(m_data.m_def.m_boxItemId), false);
        }
        else
		{
            UIManager.instance.OpenUI<UIGoodsTips>().ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, 
				new Item(m_data.m_def.m_boxItemId), false);
			//给宝箱放个tip
			c2gs_get_liveness_award msg = new c2gs_get_liveness_award();
			msg.liveness_id = m_data.m_def.m_id;
			MapServer.instance.Send(msg, GameCode.cmd_c2gs_get_liveness_award);
		}
	}
}
