/*
 * Shows the lottery rules. Start builds the text once from language IDs held in a global setting.
 * OnShow opens the view scrolled to the top.
 */
using SingleInstance;
using System;
using UnityEngine;

public class LotteryRule : MonoBehaviour
{
    [SerializeField]
    UILabel m_title = null;
    [SerializeField]
    UIScrollView m_view = null;
    [SerializeField]
    UILabel m_content = null;
    [SerializeField]
    UILabel m_buttonText = null;

    private void Start()
    {
        m_title.text = Helpers.Language(Define.ID_Lottery_RuleTitle);
        m_content.text = string.Empty;
        // The setting is a list of language IDs separated by ',' or ';'. For example, "5,6;7"
        // appends three localized texts in that order. Every entry must parse as an int, so an
        // empty entry throws. A literal "/n" in the text becomes a line break.
        string[] rules = Helpers.globalVariable.m_lotteryrule.Split(',', ';');
        for(int i = 0;i < rules.Length;i++)
        {
            m_content.text += Helpers.Language(int.Parse(rules[i])).Replace("/n","\n");
        }
        m_buttonText.text = Helpers.Language(Define.ID_Lottery_RuleClose);
    }

    public void OnShow()
    {
        this.gameObject.SetActive(true);

        // Scrolls back to the top and removes any SpringPanel so a spring motion left over from
        // earlier does not move the view away.
        m_view.transform.localPosition = Vector3.zero;
        m_view.panel.clipOffset = Vector2.zero;
        SpringPanel sp = m_view.GetComponent<SpringPanel>();
        if (sp != null)
            DestroyImmediate(sp);
    }

    public void OnHide()
    {
        this.gameObject.SetActive(false);
    }
}
