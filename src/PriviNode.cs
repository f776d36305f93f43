/*
 * Fills one VIP privilege card from a VIP entry: title and price labels come from the VipDef, plus
 * a description assembled from localized lines.
 */
using UnityEngine;
using SingleInstance;

public class PriviNode : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_privilege;
    [SerializeField]
    private UILabel m_content;

    public string privititile;
    public int cast;

    string strTitle = SingleInstance<LanguageManager>.instance.GetValueById(100001);
    string str = SingleInstance<LanguageManager>.instance.GetValueById(100002);

    public void SetNode(VIP vipinfo)
    {
		VipDef vip = vipinfo.GetInfo();
		if(vip == null)
		{
			return;
		}
			

		m_title.text = string.Format(strTitle, vip.m_viplevel);
        m_privilege.text = string.Format(str, vip.m_money);
        privititile = m_privilege.text;
        cast = vip.m_buygold;
        m_content.text = string.Empty;
        // m_vipIntorduce holds ';'-separated entries, each either a bare language id or 'id,arg'.
        // For "2001,5;2002" the card shows template 2001 formatted with "5" and then text 2002,
        // one per line. Empty entries, such as after a trailing ';', are skipped, and a
        // non-numeric id makes int.Parse throw.
        if (vip.m_vipIntorduce != string.Empty)
        {
            string[] str = vip.m_vipIntorduce.Split(';');
            for (int i = 0; i < str.Length; i++)
            {
                if (string.IsNullOrEmpty(str[i]))
                    continue;
                string[] str2 = str[i].Split(',');
                if (str2.Length == 2)
                {
                    m_content.text += string.Format(SingleInstance<LanguageManager>.instance.GetValueById(int.Parse(str2[0])), str2[1]) + "\n";
                }
                else
                {
                    m_content.text += SingleInstance<LanguageManager>.instance.GetValueById(int.Parse(str[i])) + "\n";
                }
            }
        }
    }
}
