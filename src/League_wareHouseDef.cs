/*
 * Loads League_wareHouseDef records from a binary resource into a dictionary keyed by id. Load
 * reads fixed-size records until the stream ends. The static instance property gives access to the
 * shared manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class League_wareHouseDef
{
    public int m_id;
    public int m_get;
    public int m_cost;
    public int m_recover;
    public int m_sort_id;
    public int m_is_limit;
    public League_wareHouseDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // Six Int32 fields, 24 bytes per record, read in file order.
        m_id = reader.ReadInt32();
        m_get = reader.ReadInt32();
        m_cost = reader.ReadInt32();
        m_recover = reader.ReadInt32();
        m_sort_id = reader.ReadInt32();
        m_is_limit = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class League_wareHouseDefManagerInstance : SingleInstance.SingleInstance<League_wareHouseDefManager>
{
    public League_wareHouseDefManagerInstance()
    {
    }
}
public class League_wareHouseDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns whatever SingleInstance&lt;League_wareHouseDefManager&gt;.instance holds.
    /// </summary>
    public static League_wareHouseDefManager instance { get { return SingleInstance.SingleInstance<League_wareHouseDefManager>.instance; } }
    private Dictionary<int, League_wareHouseDef> m_data;
    public String m_fileName = "League_wareHouseDef";
    public League_wareHouseDefManager()
    {
		m_data = new Dictionary<int, League_wareHouseDef>();
		m_path = "League_wareHouseDef";
    }
    public League_wareHouseDef GetDataByID(int id)
    {
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, League_wareHouseDef> data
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
        // A 72-byte file yields three records. A length that is not a multiple of 24 ends in
        // EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            League_wareHouseDef def = new League_wareHouseDef();
            def.LoadPublicData(reader);
            // Add throws ArgumentException on a duplicate id.
            m_data.Add(def.GetKey(), def);
        }
    }
}
