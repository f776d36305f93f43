/*
 * Reads league building records from a binary resource into a dictionary keyed by id. The
 * manager's Load decodes LeagueBuildingDef records back to back until the stream ends. GetDataByID
 * and data then serve lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class LeagueBuildingDef
{
    public int m_id;
    public int m_type;
    public int m_level;
    public int m_up_need_lv;
    public int m_up_needs;
    public int m_limit;
    public LeagueBuildingDef()
    {
    }
    /// <summary>
    /// Six Int32 fields, 24 bytes, in this fixed order. A read out of order misreads this record
    /// and every one after it.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_up_need_lv = reader.ReadInt32();
        m_up_needs = reader.ReadInt32();
        m_limit = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class LeagueBuildingDefManagerInstance : SingleInstance.SingleInstance<LeagueBuildingDefManager>
{
    public LeagueBuildingDefManagerInstance()
    {
    }
}
public class LeagueBuildingDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns whatever SingleInstance&lt;LeagueBuildingDefManager&gt;.instance holds.
    /// </summary>
    public static LeagueBuildingDefManager instance { get { return SingleInstance.SingleInstance<LeagueBuildingDefManager>.instance; } }
    private Dictionary<int, LeagueBuildingDef> m_data;
    public String m_fileName = "LeagueBuildingDef";
    public LeagueBuildingDefManager()
    {
		m_data = new Dictionary<int, LeagueBuildingDef>();
		m_path = "LeagueBuildingDef";
    }
    public LeagueBuildingDef GetDataByID(int id)
    {
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LeagueBuildingDef> data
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
        // Loops until the position equals the length, so a 48-byte file yields two records. A
        // trailing partial record makes BinaryReader throw EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            LeagueBuildingDef def = new LeagueBuildingDef();
            def.LoadPublicData(reader);
            // Add throws on a duplicate id, leaving the records read so far in the dictionary.
            m_data.Add(def.GetKey(), def);
        }
    }
}
