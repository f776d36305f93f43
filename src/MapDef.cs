/*
 * Loads MapDef records from a binary resource into a dictionary keyed by id. Load reads
 * variable-length records until the stream position reaches its length. GetDataByID and data serve
 * lookups, and the static instance property exposes the shared manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class MapDef
{
    public int m_id;
    public int m_type;
    public int m_activeHighCopyId;
    public int m_bornX;
    public int m_bornY;
    public string m_extendPos;
    public int m_maxPlayer;
    public int m_minLevel;
    public int m_maxLevel;
    public string m_music;
    public int m_mapName;
    public int m_homeMapId;
    public int m_major;
    public int m_partof;
    public int m_level;
    public int m_ringReach;
    public int m_jishafanwei;
    public int m_extension;
    public int m_actureMainCityId;
    public int m_bossLevel;
    public string m_rejectBuffType;
    public MapDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // Five Int32, a string, three Int32, a string, ten Int32, then a string: eighteen
        // integers, 72 bytes, plus three length-prefixed strings. The strings make offsets vary
        // between records, so this read order must match the file exactly.
        m_id = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_activeHighCopyId = reader.ReadInt32();
        m_bornX = reader.ReadInt32();
        m_bornY = reader.ReadInt32();
        m_extendPos = reader.ReadString();
        m_maxPlayer = reader.ReadInt32();
        m_minLevel = reader.ReadInt32();
        m_maxLevel = reader.ReadInt32();
        m_music = reader.ReadString();
        m_mapName = reader.ReadInt32();
        m_homeMapId = reader.ReadInt32();
        m_major = reader.ReadInt32();
        m_partof = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_ringReach = reader.ReadInt32();
        m_jishafanwei = reader.ReadInt32();
        m_extension = reader.ReadInt32();
        m_actureMainCityId = reader.ReadInt32();
        m_bossLevel = reader.ReadInt32();
        m_rejectBuffType = reader.ReadString();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class MapDefManagerInstance : SingleInstance.SingleInstance<MapDefManager>
{
    public MapDefManagerInstance()
    {
    }
}
public class MapDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns whatever SingleInstance&lt;MapDefManager&gt;.instance holds.
    /// </summary>
    public static MapDefManager instance { get { return SingleInstance.SingleInstance<MapDefManager>.instance; } }
    private Dictionary<int, MapDef> m_data;
    public String m_fileName = "MapDef";
    public MapDefManager()
    {
		m_data = new Dictionary<int, MapDef>();
		m_path = "MapDef";
    }
    public MapDef GetDataByID(int id)
    {
        // Returns null for an unknown id.
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, MapDef> data
    {
        get
        {
            // Returns the live dictionary that Load clears and refills in place, so edits through
            // it change the manager's table.
            return m_data;
        }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // A truncated final record throws EndOfStreamException and leaves earlier maps loaded.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            MapDef def = new MapDef();
            def.LoadPublicData(reader);
            // Add throws ArgumentException on a repeated id.
            m_data.Add(def.GetKey(), def);
        }
    }
}
