/*
 * Loads LeagueshopforsellDef records from a binary resource into a dictionary keyed by id. Load
 * reads fixed-size records until the stream is exhausted. Callers look them up with GetDataByID or
 * iterate data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class LeagueshopforsellDef
{
    public int m_id;
    public int m_itemId;
    public int m_item_type;
    public int m_price_type;
    public int m_price;
    public int m_sellprice;
    public int m_limit;
    public int m_weight;
    public int m_level;
    public LeagueshopforsellDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // Nine Int32 fields, 36 bytes per record, read in file order.
        m_id = reader.ReadInt32();
        m_itemId = reader.ReadInt32();
        m_item_type = reader.ReadInt32();
        m_price_type = reader.ReadInt32();
        m_price = reader.ReadInt32();
        m_sellprice = reader.ReadInt32();
        m_limit = reader.ReadInt32();
        m_weight = reader.ReadInt32();
        m_level = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class LeagueshopforsellDefManagerInstance : SingleInstance.SingleInstance<LeagueshopforsellDefManager>
{
    public LeagueshopforsellDefManagerInstance()
    {
    }
}
public class LeagueshopforsellDefManager : ResourceBinaryFile
{
    private Dictionary<int, LeagueshopforsellDef> m_data;
    public String m_fileName = "LeagueshopforsellDef";
    public LeagueshopforsellDefManager()
    {
		m_data = new Dictionary<int, LeagueshopforsellDef>();
		m_path = "LeagueshopforsellDef";
    }
    public LeagueshopforsellDef GetDataByID(int id)
    {
        // Returns null for an unknown id instead of throwing.
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LeagueshopforsellDef> data
    {
        get
        {
            return m_data;
        }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // A 108-byte file gives three records. Any size not a multiple of 36 ends in
        // EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            LeagueshopforsellDef def = new LeagueshopforsellDef();
            def.LoadPublicData(reader);
            // Add throws ArgumentException on a repeated id.
            m_data.Add(def.GetKey(), def);
        }
    }
}
