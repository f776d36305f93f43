/*
 * Loads LeaguebossDef records from a binary resource into a dictionary keyed by id. Each record
 * interleaves integers and strings. Load reads them in sequence until the end of the stream, and
 * GetDataByID or data serve them afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class LeaguebossDef
{
    public int m_id;
    public int m_map_data_id;
    /// <summary>
    /// Read as an Int32, not a string.
    /// </summary>
    public int m_copy_monster_name;
    public int m_copy_monster_level;
    public int m_copy_monster_scale;
    public string m_copy_monster_modelname;
    public string m_copy_monster_icon;
    public int m_opencopy_level;
    public int m_copy_needcoin;
    public int m_copy_fight;
    public string m_copy_reward_zs;
    public string m_copy_reward_fs;
    public string m_copy_reward_ds;
    public LeaguebossDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // Five Int32, two strings, three Int32, then three strings, all strings length-prefixed.
        // Moving any read shifts every later field, because the string lengths decide where the
        // next values start.
        m_id = reader.ReadInt32();
        m_map_data_id = reader.ReadInt32();
        m_copy_monster_name = reader.ReadInt32();
        m_copy_monster_level = reader.ReadInt32();
        m_copy_monster_scale = reader.ReadInt32();
        m_copy_monster_modelname = reader.ReadString();
        m_copy_monster_icon = reader.ReadString();
        m_opencopy_level = reader.ReadInt32();
        m_copy_needcoin = reader.ReadInt32();
        m_copy_fight = reader.ReadInt32();
        m_copy_reward_zs = reader.ReadString();
        m_copy_reward_fs = reader.ReadString();
        m_copy_reward_ds = reader.ReadString();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class LeaguebossDefManagerInstance : SingleInstance.SingleInstance<LeaguebossDefManager>
{
    public LeaguebossDefManagerInstance()
    {
    }
}
public class LeaguebossDefManager : ResourceBinaryFile
{
    private Dictionary<int, LeaguebossDef> m_data;
    public String m_fileName = "LeaguebossDef";
    public LeaguebossDefManager()
    {
		m_data = new Dictionary<int, LeaguebossDef>();
		m_path = "LeaguebossDef";
    }
    public LeaguebossDef GetDataByID(int id)
    {
        // Returns null when the id is not loaded.
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LeaguebossDef> data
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
        // Stops when the position equals the length. A truncated final record throws
        // EndOfStreamException partway through.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            LeaguebossDef def = new LeaguebossDef();
            def.LoadPublicData(reader);
            // Add throws on a duplicate id, with earlier records kept.
            m_data.Add(def.GetKey(), def);
        }
    }
}
