/*
 * Fills the leader labels from CampManager.m_leaderNames and shows one of two camp emblems for
 * camp id 1 or 2.
 */
using UnityEngine;
using ProtoNetWorkMessage;

public class UICampNameList : MonoBehaviour 
{
    [SerializeField]
    private UILabel[] m_label;
    [SerializeField]
    private UISprite m_fei;
    [SerializeField]
    private UISprite m_bai;
    public void Ref()
    {
        string[] list = SingleInstance.SingleInstance<CampManager>.instance.m_leaderNames;
        if (list == null)
        {
            // A null list returns before the camp emblem is set.
            return;
        }

        // Writes only as many labels as there are names: with 5 labels and 3 names, labels 3 and 4
        // keep their old text.
        int count = m_label.Length <=list.Length ?m_label.Length: list.Length;
        for (int i = 0; i < count; i++)
        {
            string name = list[i];
            if (string.IsNullOrEmpty(name))
            {
                // An empty entry shows a localized placeholder.
                m_label[i].text = Helpers.Language(902381);
            }
            else
            {
                m_label[i].text = name;
            }
        }

        if (SingleInstance.SingleInstance<CampManager>.instance.m_campID == 2)
        {
            m_fei.gameObject.SetActive(false);
            m_bai.gameObject.SetActive(true);
        }
        else if (SingleInstance.SingleInstance<CampManager>.instance.m_campID == 1)
        {
            m_fei.gameObject.SetActive(true);
            m_bai.gameObject.SetActive(false);
        }
    }
}
