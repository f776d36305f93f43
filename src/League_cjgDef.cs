/*
 * Loads League_cjgDef records from a binary resource into a dictionary keyed by id. Each record
 * mixes integers and strings. The manager reads records until the stream position reaches its
 * length, and callers fetch them by id or through data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class League_cjgDef
{
    public int m_id;
    public int m_level;
    public int m_type;
    public string m_name;
    public string m_icon_name;
    public int m_cost;
    public int m_hp;
    public int m_phy_atk_min;
    public int m_phy_atk_max;
    public int m_magic_atk_min;
    public int m_magic_atk_max;
    public int m_dow_atk_min;
    public int m_dow_atk_max;
    public int m_phy_def;
    public int m_magic_def;
    public int m_exp;
    public int m_next_id;
    public int m_limit_lv;
    public League_cjgDef()
    {
    }
    /// <summary>
    /// Three Int32, two length-prefixed strings, then thirteen Int32. The strings make the record
    /// size variable, so a single missing or reordered read shifts every following field and
    /// record.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_name = reader.ReadString();
        m_icon_name = reader.ReadString();
        m_cost = reader.ReadInt32();
        m_hp = reader.ReadInt32();
        m_phy_atk_min = reader.ReadInt32();
        m_phy_atk_max = reader.ReadInt32();
        m_magic_atk_min = reader.ReadInt32();
        m_magic_atk_max = reader.ReadInt32();
        m_dow_atk_min = reader.ReadInt32();
        m_dow_atk_max = reader.ReadInt32();
        m_phy_def = reader.ReadInt32();
        m_magic_def = reader.ReadInt32();
        m_exp = reader.ReadInt32();
        m_next_id = reader.ReadInt32();
        m_limit_lv = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class League_cjgDefManagerInstance : SingleInstance.SingleInstance<League_cjgDefManager>
{
    public League_cjgDefManagerInstance()
    {
    }
}
public class League_cjgDefManager : ResourceBinaryFile
{
    private Dictionary<int, League_cjgDef> m_data;
    public String m_fileName = "League_cjgDef";
    public League_cjgDefManager()
    {
		m_data = new Dictionary<int, League_cjgDef>();
		m_path = "League_cjgDef";
    }
    public League_cjgDef GetDataByID(int id)
    {
        // Returns null rather than throwing when the id is absent.
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, League_cjgDef> data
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
        // Stops exactly at the end of the stream. A record cut short makes BinaryReader throw
        // EndOfStreamException, leaving the dictionary partly filled.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            League_cjgDef def = new League_cjgDef();
            def.LoadPublicData(reader);
            // Add throws on a duplicate id.
            m_data.Add(def.GetKey(), def);
        }
    }
}
