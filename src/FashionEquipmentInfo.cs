/*
 * Holds one equipment fashion entry. The constructor parses the definition's three comma-separated
 * id columns into three career-specific item lists. Each list is built once and exposed read-only
 * through a getter.
 */
using UnityEngine;
using System.Collections.Generic;

public class FashionEquipmentInfo : FashionInfo
{
    private List<Item> m_warriorEquipment;
    private List<Item> m_masterEquipment;
    private List<Item> m_taoistEquipment;

    public FashionEquipmentInfo(FashionDef def)
        : base(def)
    {
        // The capacity of 11 only presizes the lists. More ids still fit.
        m_warriorEquipment = new List<Item>(11);
        m_masterEquipment = new List<Item>(11);
        m_taoistEquipment = new List<Item>(11);

        // Each comma-separated piece becomes one Item. For example, "1001,1002" yields two items.
        // int.Parse throws on an empty or non-numeric piece, so an empty column fails rather than
        // giving an empty list.
        string[] warriorEquipment = def.m_warrior.Split(',');
        for (int i = 0; i < warriorEquipment.Length; i++)
        {            
            m_warriorEquipment.Add(new Item(int.Parse(warriorEquipment[i])));
        }
        string[] masterEquipment = def.m_master.Split(',');
        for (int i = 0; i < masterEquipment.Length; i++)
        {
            m_masterEquipment.Add(new Item(int.Parse(masterEquipment[i])));
        }
        string[] taoistEquipment = def.m_taoist.Split(',');
        for (int i = 0; i < taoistEquipment.Length; i++)
        {
            m_taoistEquipment.Add(new Item(int.Parse(taoistEquipment[i])));
        }
    }

    public List<Item> warriorEquipment {
        get {
            return m_warriorEquipment;
        }
    }
    public List<Item> masterEquipment {
        get {
            return m_masterEquipment;
        }
    }
    public List<Item> taoistEquipment {
        get {
            return m_taoistEquipment;
        }
    }
}
