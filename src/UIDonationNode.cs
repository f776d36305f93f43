/*
 * Shows one DonationDef on a row as gain amounts, localized name and cost, choosing the cost icon:
 * cost type 1 gets one sprite and every other value the other.
 */
using UnityEngine;

public class UIDonationNode : MonoBehaviour
{
	[SerializeField]
	UILabel m_cost;
	[SerializeField]
	UILabel m_get1;
	[SerializeField]
	UILabel m_get2;
	[SerializeField]
	UILabel m_name;
	[SerializeField]
	UISprite m_icon;
	[SerializeField]
	UISprite m_type;
	public void SetData(DonationDef def)
	{
		m_get1.text = def.m_get1.ToString();
		m_get2.text = def.m_get2.ToString();
		m_name.text = LanguageManager.instance.GetValueById(def.m_name);
		m_cost.text = def.m_cost.ToString();
		if(def.m_costtype == 1)
			m_type.spriteName = "1icon_jingbi";
		else
			m_type.spriteName = "1icon_yuanbao";
	}
}
