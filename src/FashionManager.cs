/*
 * Loads all fashion definitions once, in the constructor, and holds the shared selection state
 * that the fashion UI reads and writes. Equipment and wing definitions become FashionInfo entries.
 * Strengthen levels and medals are gathered into flat lists instead. After loading, default
 * selections are taken from the first entry of each list. Any exception during loading is logged,
 * and whatever was filled before it is kept.
 */
using UnityEngine;
using System.Collections.Generic;
using DebugTools = UnityCommon.DebugTools;

/// <summary>
/// Single shared instance. FashionEquipment reads the lists and writes the career and selection
/// properties through it.
/// </summary>
public class FashionManager : SingleInstance.SingleInstance<FashionManager> {
    private List<int> m_strongLevel;
    private List<Item> m_warriorMedal;
    private List<Item> m_masterMedal;
    private List<Item> m_taoistMedal;
    private List<FashionInfo> m_fashion;

    /// <summary>
    /// The currently selected fashion node. FashionEquipment calls Ref or RefMedal on it after a
    /// change, so it must be set before those menus are used.
    /// </summary>
    private FashionNode m_selectNode;
    private CommonEnum.Career_Type m_career = CommonEnum.Career_Type.Warrior;
    private int m_selectStrongLevel;
    private int m_selectMedal;
    private int m_selectWing;

    /// <summary>
    /// The lists are created before the try block, so the getters never return null even if loading
    /// fails part way.
    /// </summary>
    public FashionManager() {
        m_strongLevel = new List<int>();
        m_warriorMedal = new List<Item>();
        m_masterMedal = new List<Item>();
        m_taoistMedal = new List<Item>();
        m_fashion = new List<FashionInfo>();

        try
        {
            // Only the last wing definition seen is kept here, for choosing the default wing.
            // Every wing definition is still added to m_fashion.
            FashionWingInfo wing = null;
            foreach (FashionDef tempData in SingleInstance.SingleInstance<FashionDefManager>.instance.data.Values)
            {
                // Definitions with None or an unknown type match no case and are skipped.
                FashionInfo.FashionType type = (FashionInfo.FashionType)tempData.m_type;
                switch (type)
                {
                    case FashionInfo.FashionType.Equipment:
                        m_fashion.Add(new FashionEquipmentInfo(tempData));
                        break;
                    case FashionInfo.FashionType.StrongLevel:
                        // Strengthen levels are read only from the warrior column, so all careers
                        // share one level list.
                        string[] strongLevel = tempData.m_warrior.Split(',');
                        for (int i = 0; i < strongLevel.Length; i++)
                        {
                            m_strongLevel.Add(int.Parse(strongLevel[i]));
                        }
                        break;
                    // Medal definitions are split per career. Several medal definitions append to
                    // the same three lists.
                    case FashionInfo.FashionType.Medal:
                        string[] warriorMedal = tempData.m_warrior.Split(',');
                        for (int i = 0; i < warriorMedal.Length; i++)
                        {
                            m_warriorMedal.Add(new Item(int.Parse(warriorMedal[i])));
                        }
                        string[] masterMedal = tempData.m_master.Split(',');
                        for (int i = 0; i < masterMedal.Length; i++)
                        {
                            m_masterMedal.Add(new Item(int.Parse(masterMedal[i])));
                        }
                        string[] taoistMedal = tempData.m_taoist.Split(',');
                        for (int i = 0; i < taoistMedal.Length; i++)
                        {
                            m_taoistMedal.Add(new Item(int.Parse(taoistMedal[i])));
                        }
                        break;
                    case FashionInfo.FashionType.Wing:
                        wing = new FashionWingInfo(tempData);
                        m_fashion.Add(wing);
                        break;
                }
            }

            m_career = CommonEnum.Career_Type.Warrior;
            // The default is the first listed level, or 0 when there are none.
            m_selectStrongLevel = m_strongLevel.Count <= 0 ? 0 : m_strongLevel[0];
            // The career was just set to Warrior, so the Warrior branch supplies the defaults
            // here.
            switch (m_career)
            {
                case CommonEnum.Career_Type.Warrior:
                    // The default medal is the Quality of the first warrior medal, or 0 when the
                    // list is empty.
                    m_selectMedal = m_warriorMedal.Count <= 0 ? 0 : m_warriorMedal[0].Quality;
                    if (wing != null)
                    {
                        // The default wing is the m_quality of the first warrior wing. It stays 0
                        // when there is no wing definition or the list is empty.
                        m_selectWing = wing.warriorWing.Count <= 0 ? 0 : wing.warriorWing[0].m_quality;
                    }
                    break;
                case CommonEnum.Career_Type.Master:
                    m_selectMedal = m_masterMedal.Count <= 0 ? 0 : m_masterMedal[0].Quality;
                    if (wing != null)
                    {
                        m_selectWing = wing.masterWing.Count <= 0 ? 0 : wing.masterWing[0].m_quality;
                    }
                    break;
                case CommonEnum.Career_Type.Taoist:
                    m_selectMedal = m_taoistMedal.Count <= 0 ? 0 : m_taoistMedal[0].Quality;
                    if (wing != null)
                    {
                        m_selectWing = wing.taoistWing.Count <= 0 ? 0 : wing.taoistWing[0].m_quality;
                    }
                    break;
            }

        }catch(System.Exception e){
            // A parse or lookup failure is logged and stops the remaining loading. The constructor
            // itself does not throw.
            DebugTools.DebugHelper.LogError(DebugTools.DebugTypeEnum.OtherLog, e.ToString(), true);
        }
    }

    /// <summary>
    /// The getters return the lists themselves, so a caller that changes one changes the manager's
    /// state.
    /// </summary>
    public List<int> strongLevel {
        get {
            return m_strongLevel;
        }
    }
    public List<Item> warriorMedal {
        get {
            return m_warriorMedal;
        }
    }
    public List<Item> masterMedal {
        get {
            return m_masterMedal;
        }
    }
    public List<Item> taoistMedal {
        get {
            return m_taoistMedal;
        }
    }
    public List<FashionInfo> fashion {
        get {
            return m_fashion;
        }
    }
    public FashionNode selectNode {
        get {
            return m_selectNode;
        }
        set {
            m_selectNode = value;   
        }
    }
    public CommonEnum.Career_Type career {
        get {
            return m_career;
        }
        set {
            m_career = value;
        }
    }
    public int selectStrongLevel {
        get {
            return m_selectStrongLevel;
        }
        set {
            m_selectStrongLevel = value;
        }
    }
    public int selectMedal {
        get {
            return m_selectMedal;
        }
        set {
            m_selectMedal = value;
        }
    }
    public int selectWing {
        get {
            return m_selectWing;
        }
        set {
            m_selectWing = value;
        }
    }

    public void Init() { 
    }
}
