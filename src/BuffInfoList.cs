/*
 * Fills a detail panel with up to twelve text rows, one for each buff of the main character, each
 * row showing the buff's icon and info text. On every enable, UIBuffInfoPanel reads the buff list,
 * asks its UINodeList base for that many rows and hands each buff to a UIBuffInfo row. It then
 * sizes the background sprite to the number of rows.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UIBuffInfo : MonoBehaviour
{
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_label;

    /// <summary>
    /// Types "30" and "36" treat GetTime as seconds and turn it into whole hours and leftover
    /// minutes. For example, 7384 seconds becomes 123 minutes, which fills the format slots with 2
    /// and 3.
    /// </summary>
    public void SetNode(Buff buff)
    {
        m_icon.spriteName = buff.GetSpriteName();

        switch (buff.def.m_type)
        {
            case "30":
                {
                    long time = (long)buff.GetTime();
                    // A negative remaining time is clamped to zero, so the label never shows
                    // negative hours or minutes.
                    time = time <= 0 ? 0 : time;
                    time = time / 60;
                    m_label.text = string.Format(buff.GetInfo(), time / 60, time % 60);
                }
                return;
            case "36":
                {
                   long time = (long)buff.GetTime();
                    time = time <= 0 ? 0 : time;
                    time = time / 60;
                    // Type "36" passes buff.param first, so its info format must take the
                    // parameter before the hours and minutes.
                    m_label.text =string.Format(buff.GetInfo(), buff.param, time / 60, time % 60);
                }
                return;
        }

        // Any other type shows the info string as it is, with no time formatting.
        m_label.text = buff.GetInfo();
    }
}

public class UIBuffInfoPanel :UINodeList<UIBuffInfo>
{
    [SerializeField]
    private UISprite m_back;


    private void OnEnable()
    {
        Ref();
    }

    private void Ref()
    {
        List<Buff> lst = SingleInstance<MainCharacterBuffs>.instance.GetBuffList();

        // The panel never shows more than twelve rows; buffs past the twelfth are left out.
        int need = lst.Count <= 12 ? lst.Count : 12;
        CreateNode(need);

        int index = 0;

        foreach (Buff buff in lst)
        {
            if (index == need)
            {
                break;
            }

            // The first buff goes to m_node and each later buff goes to m_createNode at index - 1.
            if (index == 0)
            {
                m_node.SetNode(buff);
            }
            else
            {
                m_createNode[index - 1].SetNode(buff);
            }

            index++;
        }

        if(need == 0)
        {
            m_back.gameObject.SetActive(false);
        }
        else
        {
            m_back.gameObject.SetActive(true);
        }

        // Each row is 66 units tall, so five buffs give a height of 330. With no buffs the height
        // becomes 0 and the background is hidden.
        m_back.height = 66 * need; 
    }

}
