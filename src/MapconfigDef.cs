/*
 * Loads MapconfigDef records from a binary resource into a dictionary keyed by id. Load decodes
 * fixed-size records until the stream ends. Lookups go through GetDataByID, data or the static
 * instance property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class MapconfigDef
{
    public int m_id;
    public int m_mapName;
    public float m_mapWidth;
    public float m_mapHight;
    public int m_minMapWidth;
    public int m_minMapHight;
    public int m_musicID;
    public MapconfigDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // Two Int32, two Single, then three Int32, 28 bytes per record. Reading the floats as
        // Int32 would keep the size but garble their values.
        m_id = reader.ReadInt32();
        m_mapName = reader.ReadInt32();
        m_mapWidth = reader.ReadSingle();
        m_mapHight = reader.ReadSingle();
        m_minMapWidth = reader.ReadInt32();
        m_minMapHight = reader.ReadInt32();
        m_musicID = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class MapconfigDefManagerInstance : SingleInstance.SingleInstance<MapconfigDefManager>
{
    public MapconfigDefManagerInstance()
    {
    }
}
public class MapconfigDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns whatever SingleInstance&lt;MapconfigDefManager&gt;.instance holds.
    /// </summary>
    public static MapconfigDefManager instance { get { return SingleInstance.SingleInstance<MapconfigDefManager>.instance; } }
    private Dictionary<int, MapconfigDef> m_data;
    public String m_fileName = "MapconfigDef";
    public MapconfigDefManager()
    {
		m_data = new Dictionary<int, MapconfigDef>();
		m_path = "MapconfigDef";
    }
    public MapconfigDef GetDataByID(int id)
    {
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, MapconfigDef> data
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
        // A 56-byte file gives two records. Any size not a multiple of 28 ends in
        // EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            MapconfigDef def = new MapconfigDef();
            def.LoadPublicData(reader);
            // Add throws on a duplicate id, keeping the records already read.
            m_data.Add(def.GetKey(), def);
        }
    }
}
