/*
 * Wing detail panel: shows the current career's wing of the selected quality, plus a dropdown of
 * that career's wings keyed by localized name. Picking an entry sets FashionManager.selectWing and
 * redraws the selected node, which calls Show again.
 */
using UnityEngine;
using System.Collections.Generic;

public class FashionWing : MonoBehaviour
{
    [SerializeField]
    private UIWingRight m_wing;
    [SerializeField]
    private GameObject m_wingButton;
    [SerializeField]
    private UILabel m_wingText;
    [SerializeField]
    private Menu m_wingMenu;
    [SerializeField]
    private UILabel m_tips;

    /// <summary>
    /// Maps each localized wing name to its quality and is rebuilt on each Show; Dictionary.Add
    /// throws if two wings share a localized name.
    /// </summary>
    private Dictionary<string, int> m_wingDic = new Dictionary<string, int>();

    public void Show(List<WingDef> item)
    {
        // Stays 0 when no wing has the selected quality, so m_wing.Ref receives 0.
        int select = 0;
        for (int i = 0; i < item.Count; i++)
        {
            if (item[i] != null && item[i].m_quality == FashionManager.instance.selectWing)
            {
                select = item[i].m_id;
                break;
            }
        }
        m_wing.Ref(select);
        gameObject.SetActive(true);

        m_wingDic.Clear();
        m_wingMenu.Clear();
        foreach (var i in item)
        {
            m_wingDic.Add(Helpers.Language(i.m_name), i.m_quality);
            m_wingMenu.AddItem(Helpers.Language(i.m_name), (p) =>
                {
                    m_wingText.text = p;
                    SetWing(m_wingDic[p]);
                });
        }

        // Highlights the first menu entry whose quality equals the selected wing quality.
        foreach (var i in m_wingDic)
        {
            if (i.Value == FashionManager.instance.selectWing)
            {
                m_wingMenu.Select(i.Key);
                break;
            }
        }

        m_wingMenu.Show();
        m_wingMenu.Close();
        m_wingMenu.ClearIgnore();
        m_wingMenu.AddIgnore(m_wingButton);

        // The description's literal "/n" markers become real line breaks.
        m_tips.text = FashionManager.instance.selectNode.data.des.Replace("/n", "\n");

    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void WingButtonOnClick()
    {
        if (m_wingMenu.gameObject.activeSelf)
        {
            m_wingMenu.Close();
        }
        else
        {
            m_wingMenu.Select(m_wingText.text);
            m_wingMenu.gameObject.SetActive(true);
        }
    }

    private void SetWing(int wingQuality)
    {
        // An unchanged quality skips the redraw.
        if (FashionManager.instance.selectWing != wingQuality)
        {
            FashionManager.instance.selectWing = wingQuality;
            FashionManager.instance.selectNode.Ref();
        }
    }
}
