/*
 * Builds the fashion preview list and its career picker. On the first Ref it filters the
 * FashionManager fashion entries by the server level limit, binds them to FashionNode items and
 * fills the career menu. Every Ref then clicks the default equipment node, picks the menu,
 * strength level and medal entries from the player's career, and seeds the selected wing quality.
 * A career change goes through SetCareer, which writes FashionManager.career and asks the
 * currently selected node to redraw.
 */
using UnityCommon.DebugTools;
using UnityEngine;
using System.Collections.Generic;

public class FashionList : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private List<FashionNode> m_items;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private GameObject m_menuButton;
    [SerializeField]
    private UILabel m_careerText;
    [SerializeField]
    private Menu m_menu;

    /// <summary>
    /// Holds the fashion entries the server level limit admits, in FashionManager order; entry i
    /// here lines up with node m_items[i].
    /// </summary>
    private List<FashionInfo> items = new List<FashionInfo>();
    /// <summary>
    /// Guards the one-time list and menu build, so a repeat Ref call only reapplies the default
    /// selections.
    /// </summary>
    private bool m_start = false;
    /// <summary>
    /// Holds the first node whose entry is Equipment; it is clicked on each Ref as the default pick
    /// and stays null when no admitted entry is Equipment.
    /// </summary>
    private FashionNode m_most = null;
    [SerializeField]
    private Menu m_level;

    [SerializeField]
    private Menu m_medal;

    private void Awake()
    {
        m_title.text = Helpers.Language(901110);
    }

    public void Ref()
    {
        if (m_start == false)
        {
            m_start = true;

            items.Clear();
            for (int i = 0; i < FashionManager.instance.fashion.Count; i++)
            {
                // An entry is kept when its minlevel is at most curServerLvLimit; for example,
                // minlevel 50 passes with a limit of 60 and is dropped with a limit of 40.
                if (Helpers.instance.curServerLvLimit >= FashionManager.instance.fashion[i].minlevel)
                {
                    items.Add(FashionManager.instance.fashion[i]);
                }
            }
            
            // Constitute receives m_items by ref, together with the filtered count, before the
            // nodes are filled by index.
            Helpers.Constitute(ref m_items, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                if (i < m_items.Count)
                {
                    m_items[i].Set(items[i]);
                }
                else
                {
                    m_items[i].Reset();
                }
                // The m_most == null test keeps the earliest Equipment entry rather than the last
                // one.
                if (items[i].type == FashionInfo.FashionType.Equipment && m_most == null)
                {
                    m_most = m_items[i];
                }
            }
            m_grid.repositionNow = true;

            // 职业数据刷新
            m_menu.Clear();
            // Each menu callback copies the picked label into m_careerText, which
            // CareerButtonOnClick later uses to highlight the current entry.
            m_menu.AddItem(Helpers.Language(20011), (str) =>
                {
                    m_careerText.text = str;
                    SetCareer(CommonEnum.Career_Type.Warrior);
                });
            m_menu.AddItem(Helpers.Language(20012), (str) =>
                {
                    m_careerText.text = str;
                    SetCareer(CommonEnum.Career_Type.Master);
                });
            m_menu.AddItem(Helpers.Language(20013), (str) =>
                {
                    m_careerText.text = str;
                    SetCareer(CommonEnum.Career_Type.Taoist);
                });
            m_menu.Show();
            m_menu.Close();
            m_menu.ClearIgnore();
            m_menu.AddIgnore(m_menuButton);
        }

        // 默认选最普通装备
        if (m_most != null)
        {
            m_most.Click();
        }

        // Career values 1, 2 and 3 map to menu positions 0, 1 and 2, the order in which the items
        // were added. The strength level and medal take the last entry of their lists. Any other
        // career value leaves all three menus as they were.
        switch (Helpers.playerData.m_info.m_career)
        {
            case 1:
                {
                    m_menu.Select(0);
                    m_level.Select(FashionManager.instance.strongLevel.Count - 1);
                    m_medal.Select(FashionManager.instance.warriorMedal.Count - 1);
                    break;
                }
            case 2:
                {
                    m_menu.Select(1);
                    m_level.Select(FashionManager.instance.strongLevel.Count - 1);
                    m_medal.Select(FashionManager.instance.masterMedal.Count - 1);
                    break;
                }
            case 3:
                {
                    m_menu.Select(2);
                    m_level.Select(FashionManager.instance.strongLevel.Count - 1);
                    m_medal.Select(FashionManager.instance.taoistMedal.Count - 1);
                    break;
                }
        }

        // 默认选一翅膀品质
        for (int i = 0; i < FashionManager.instance.fashion.Count; i++)
        {
            // Only the first Wing entry in the full, unfiltered fashion list is used. Its default
            // quality is the quality of the last warriorWing entry, whatever the career;
            // FashionWing.Show later matches wings by this quality.
            if (FashionManager.instance.fashion[i].type == FashionInfo.FashionType.Wing)
            {
                FashionWingInfo wing = FashionManager.instance.fashion[i] as FashionWingInfo;
                FashionManager.instance.selectWing = wing.warriorWing[wing.warriorWing.Count - 1].m_quality;
                break;
            }
        }
    }

    public void CareerButtonOnClick()
    {
        // Toggles the career menu; when opening it, the entry whose text equals the current career
        // label is highlighted first.
        if (m_menu.gameObject.activeSelf)
        {
            m_menu.Close();
        }
        else
        {
            m_menu.Select(m_careerText.text);
            m_menu.gameObject.SetActive(true);
        }
    }

    private void SetCareer(CommonEnum.Career_Type careerType)
    {
        // The redraw is skipped when the career is unchanged, so picking the same career again
        // does not refresh the selected node.
        if (FashionManager.instance.career != careerType)
        {
            FashionManager.instance.career = careerType;
            FashionManager.instance.selectNode.Ref();
        }
    }
}
