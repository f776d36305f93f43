/*
 * Loads league records from a binary resource into a dictionary keyed by id. Records are read one
 * after another until the stream ends, then looked up by GetDataByID or through data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class LeagueDef
{
    public int m_id;
    public int m_max_num;
    public int m_max_fund;
    public int m_level_up_fund;
    public int m_warehouse_num;
    public LeagueDef()
    {
    }
    /// <summary>
    /// Five Int32 fields, 20 bytes per record, read in file order.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_max_num = reader.ReadInt32();
        m_max_fund = reader.ReadInt32();
        m_level_up_fund = reader.ReadInt32();
        m_warehouse_num = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class LeagueDefManagerInstance : SingleInstance.SingleInstance<LeagueDefManager>
{
    public LeagueDefManagerInstance()
    {
    }
}
public class LeagueDefManager : ResourceBinaryFile
{
    public static LeagueDefManager instance { get { return SingleInstance.SingleInstance<LeagueDefManager>.instance; } }
    private Dictionary<int, LeagueDef> m_data;
    public String m_fileName = "LeagueDef";
    public LeagueDefManager()
    {
		m_data = new Dictionary<int, LeagueDef>();
		m_path = "LeagueDef";
    }
    public LeagueDef GetDataByID(int id)
    {
        // Returns null for an unknown id instead of throwing.
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LeagueDef> data
    {
        // Returns the live dictionary. Load clears and refills this same object, so references
        // taken earlier see reloaded records, and edits through them change the manager's table.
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
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            LeagueDef def = new LeagueDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
