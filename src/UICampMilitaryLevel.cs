/*
 * Shows the player's military rank from CampManager: four attribute values, the rank name, and one
 * highlighted icon out of 13.
 */
using UnityEngine;

public class UICampMilitaryLevel : MonoBehaviour 
{
    [SerializeField]
    private UILabel m_levelHead;
    [SerializeField]
    private UILabel m_levelName;

    [SerializeField]
    private UILabel m_state1;
    [SerializeField]
    private UILabel m_state2;
    [SerializeField]
    private UILabel m_state3;
    [SerializeField]
    private UILabel m_state4;

    [SerializeField]
    private GameObject[] m_icon;
    public void Ref()
    {
        // Reads indexes 0 to 3, so m_attribute needs at least four entries.
        m_state1.text = SingleInstance.SingleInstance<CampManager>.instance.m_attribute[0].ToString();
        m_state2.text = SingleInstance.SingleInstance<CampManager>.instance.m_attribute[1].ToString();
        m_state3.text = SingleInstance.SingleInstance<CampManager>.instance.m_attribute[2].ToString();
        m_state4.text = SingleInstance.SingleInstance<CampManager>.instance.m_attribute[3].ToString();
        // Level 0 puts the same fixed localized text in both labels instead of reading m_def.
        if (SingleInstance.SingleInstance<CampManager>.instance.m_level == 0)
        {
            m_levelHead.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950058);
            m_levelName.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950058);
        }
        else
        {
            m_levelHead.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(SingleInstance.SingleInstance<CampManager>.instance.m_def.m_name);
            m_levelName.text = m_levelHead.text;
        }

        // Needs at least 13 icons. Only the icon whose index equals the level stays active, so
        // level 3 shows m_icon[3], and a level outside 0 to 12 hides every icon.
        for (int i = 0; i < 13; i++)
        {
            if (i == SingleInstance.SingleInstance<CampManager>.instance.m_level)
            {
                m_icon[i].SetActive(true);
            }
            else
            {
                m_icon[i].SetActive(false);
            }
        }
    }
}
