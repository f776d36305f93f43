/*
 * Holds one wing fashion entry. The constructor turns each of the three comma-separated id columns
 * into a list of wing definitions, fetched from WingDefManager. Ids that find no definition are
 * dropped, so a list can be shorter than its column.
 */
using UnityEngine;
using System.Collections.Generic;

public class FashionWingInfo : FashionInfo
{
    private List<WingDef> m_warriorWing;
    private List<WingDef> m_masterWing;
    private List<WingDef> m_taoistWing;

    public FashionWingInfo(FashionDef def)
        : base(def)
    {
        m_warriorWing = new List<WingDef>();
        m_masterWing = new List<WingDef>();
        m_taoistWing = new List<WingDef>();

        // One variable is reused for every lookup. Only non-null results are added, so the reuse
        // does not carry values across ids.
        WingDef node = null;
        string[] warriorWing = def.m_warrior.Split(',');
        for (int i = 0; i < warriorWing.Length; i++)
        {
            // int.Parse throws on an empty or non-numeric piece. For example, "5,9" where 9 is
            // unknown gives a warrior list holding only definition 5.
            node = SingleInstance.SingleInstance<WingDefManager>.instance.GetDataByID(int.Parse(warriorWing[i]));
            if (node != null)
            {
                m_warriorWing.Add(node);
            }
        }
        string[] masterWing = def.m_master.Split(',');
        for (int i = 0; i < masterWing.Length; i++)
        {
            node = SingleInstance.SingleInstance<WingDefManager>.instance.GetDataByID(int.Parse(masterWing[i]));
            if (node != null)
            {
                m_masterWing.Add(node);
            }
        }
        string[] taoistWing = def.m_taoist.Split(',');
        for (int i = 0; i < taoistWing.Length; i++)
        {
            node = SingleInstance.SingleInstance<WingDefManager>.instance.GetDataByID(int.Parse(taoistWing[i]));
            if (node != null)
            {
                m_taoistWing.Add(node);
            }
        }
    }

    /// <summary>
    /// These lists are read by FashionManager, which takes the first element's quality as the
    /// default wing.
    /// </summary>
    public List<WingDef> warriorWing {
        get {
            return m_warriorWing;
        }
    }
    public List<WingDef> masterWing {
        get {
            return m_masterWing;
        }
    }
    public List<WingDef> taoistWing {
        get {
            return m_taoistWing;
        }
    }
}
