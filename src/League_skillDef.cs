/*
 * Loads League_skillDef records from a binary resource into a dictionary keyed by id. Load reads
 * records back to back until the stream is used up. GetDataByID and data then expose them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class League_skillDef
{
    public int m_id;
    public int m_level;
    public int m_type;
    public int m_devote_cost;
    public int m_coin_cost;
    public string m_item_cost;
    public int m_value_rate;
    public int m_value;
    public int m_building_lv;
    public int m_player_lv;
    public int m_next_id;
    public League_skillDef()
    {
    }
    /// <summary>
    /// Five Int32, one length-prefixed string, then five Int32. The fixed part is 40 bytes plus the
    /// string, so the offset of each record depends on the strings before it.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_devote_cost = reader.ReadInt32();
        m_coin_cost = reader.ReadInt32();
        m_item_cost = reader.ReadString();
        m_value_rate = reader.ReadInt32();
        m_value = reader.ReadInt32();
        m_building_lv = reader.ReadInt32();
        m_player_lv = reader.ReadInt32();
        m_next_id = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class League_skillDefManagerInstance : SingleInstance.SingleInstance<League_skillDefManager>
{
    public League_skillDefManagerInstance()
    {
    }
}
public class League_skillDefManager : ResourceBinaryFile
{
    private Dictionary<int, League_skillDef> m_data;
    public String m_fileName = "League_skillDef";
    public League_skillDefManager()
    {
		m_data = new Dictionary<int, League_skillDef>();
		m_path = "League_skillDef";
    }
    public League_skillDef GetDataByID(int id)
    {
        // Returns null for an unknown id.
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, League_skillDef> data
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
        // Relies on the stream reporting its length, so it must be seekable.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            League_skillDef def = new League_skillDef();
            def.LoadPublicData(reader);
            // A repeated id makes Add throw, keeping the records already read.
            m_data.Add(def.GetKey(), def);
        }
    }
}
