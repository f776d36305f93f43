/*
 * A single selectable row in the fashion list, bound to one FashionInfo. Click makes it the sole
 * FashionManager.selectNode and flips the previous node back to its normal look. Ref redraws the
 * detail panels: equipment entries get the selected strength level and are handed to
 * FashionEquipment with the selected medal, while wing entries go to FashionWing. The per-career
 * list that is shown comes from FashionManager.career, so FashionList and FashionWing call Ref
 * again after changing the career or wing quality.
 */
using UnityCommon.DebugTools;
using UnityEngine;
using System.Collections.Generic;

public class FashionNode : MonoBehaviour
{
    [SerializeField]
    private UILabel m_normalName;
    [SerializeField]
    private UILabel m_selectName;
    [SerializeField]
    private GameObject m_normalObject;
    [SerializeField]
    private GameObject m_selectObject;

    [SerializeField]
    private FashionEquipment m_fashionEquipment;
    [SerializeField]
    private FashionWing m_fashionWing;

    private FashionInfo m_data = null;
    /// <summary>
    /// Read by FashionWing to get the description of the selected entry.
    /// </summary>
    public FashionInfo data { get { return m_data; } }

    /// <summary>
    /// Passing null still activates the node in its normal look, but both labels keep their
    /// previous text and Ref then draws nothing.
    /// </summary>
    public void Set(FashionInfo data)
    {
        m_data = data;
        if (m_data != null)
        {
            // Both the normal and the selected label carry the name, so the text stays the same
            // when the node toggles between its two child objects.
            m_selectName.text = m_normalName.text = m_data.name;
        }
        Normal();
        gameObject.SetActive(true);
    }

    public void Reset()
    {
        gameObject.SetActive(false);
    }

    public void Normal()
    {
        m_normalObject.SetActive(true);
        m_selectObject.SetActive(false);
    }

    public void Select()
    {
        m_normalObject.SetActive(false);
        m_selectObject.SetActive(true);
    }

    /// <summary>
    /// Keeps a single selection: the old selected node is set to normal before this one replaces it
    /// in FashionManager.selectNode. Ref runs afterwards, so the panels draw for this node.
    /// </summary>
    public void Click()
    {
        if (FashionManager.instance.selectNode != null)
        {
            FashionManager.instance.selectNode.Normal();
        }
        FashionManager.instance.selectNode = this;
        Select();
        Ref();
    }

    public void Ref()
    {
        if (m_data != null)
        {
            // Each branch fills one detail panel and hides the other, so only one of the equipment
            // and wing panels is visible at a time.
            switch (m_data.type)
            {
                case FashionInfo.FashionType.Equipment:
                    {
                        List<Item> item = null; 
                        switch (FashionManager.instance.career)
                        {
                            case CommonEnum.Career_Type.Warrior:
                                item = (m_data as FashionEquipmentInfo).warriorEquipment;
                                break;
                            case CommonEnum.Career_Type.Master:
                                item = (m_data as FashionEquipmentInfo).masterEquipment;
                                break;
                            case CommonEnum.Career_Type.Taoist:
                                item = (m_data as FashionEquipmentInfo).taoistEquipment;
                                break;
                        }
                        // The current FashionManager.selectStrongLevel is applied to every
                        // non-null item before display; null slots are skipped here but are still
                        // passed to Show.
                        for (int i = 0; i < item.Count; i++)
                        {
                            if (item[i] != null)
                            {
                                item[i].SetStrongLevel(FashionManager.instance.selectStrongLevel);
                            }
                        }
                        m_fashionEquipment.Show(item);
                        RefMedal();
                        m_fashionWing.Hide();
                        break;
                    }
                case FashionInfo.FashionType.Wing:
                    {
                        List<WingDef> item = null;
                        switch (FashionManager.instance.career)
                        {
                            case CommonEnum.Career_Type.Warrior:
                                item = (m_data as FashionWingInfo).warriorWing;
                                break;
                            case CommonEnum.Career_Type.Master:
                                item = (m_data as FashionWingInfo).masterWing;
                                break;
                            case CommonEnum.Career_Type.Taoist:
                                item = (m_data as FashionWingInfo).taoistWing;
                                break;
                        }
                        // The equipment panel is hidden before the wing panel is shown, mirroring
                        // the equipment branch.
                        m_fashionEquipment.Hide();
                        m_fashionWing.Show(item);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Finds the medal for the current career by scanning that career's medal list for the first
    /// item whose ItemID equals selectMedal. When none matches, or the career is none of the three,
    /// ShowMedal receives null.
    /// </summary>
    public void RefMedal()
    {
        Item medal = null;
        switch (FashionManager.instance.career)
        {
            case CommonEnum.Career_Type.Warrior:
                foreach (var item in FashionManager.instance.warriorMedal)
                {
                    if (FashionManager.instance.selectMedal == item.ItemID)
                    {
                        medal = item;
                        break;
                    }
                }
                break;
            case CommonEnum.Career_Type.Master:
                foreach (var item in FashionManager.instance.masterMedal)
                {
                    if (FashionManager.instance.selectMedal == item.ItemID)
                    {
                        medal = item;
                        break;
                    }
                }
                break;
            case CommonEnum.Career_Type.Taoist:
                foreach (var item in FashionManager.instance.taoistMedal)
                {
                    if (FashionManager.instance.selectMedal == item.ItemID)
                    {
                        medal = item;
                        break;
                    }
                }
                break;
        }

        m_fashionEquipment.ShowMedal(medal);
    }
}
