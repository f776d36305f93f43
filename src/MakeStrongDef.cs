/*
 * Loads MakeStrongDef records from a binary resource into a dictionary keyed by id. Each record
 * interleaves integers and strings. Load reads them one after another until the stream ends, and
 * the static instance property gives callers the shared manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class MakeStrongDef
{
    public int m_id;
    public int m_index;
    public int m_headName;
    public string m_atlas;
    public string m_icon;
    public int m_activitytype;
    public int m_name;
    public int m_info;
    public int m_openType;
    public string m_uIName;
    public string m_command;
    public int m_activityID;
    public int m_taskID;
    public int m_mapID;
    public int m_posX;
    public int m_posY;
    public int m_monsterID;
    public MakeStrongDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // Three Int32, two strings, four Int32, two strings, then six Int32: thirteen integers and
        // four length-prefixed strings. Because the strings vary in length, a read out of place
        // misaligns every field after it.
        m_id = reader.ReadInt32();
        m_index = reader.ReadInt32();
        m_headName = reader.ReadInt32();
        m_atlas = reader.ReadString();
        m_icon = reader.ReadString();
        m_activitytype = reader.ReadInt32();
        m_name = reader.ReadInt32();
        m_info = reader.ReadInt32();
        m_openType = reader.ReadInt32();
        m_uIName = reader.ReadString();
        m_command = reader.ReadString();
        m_activityID = reader.ReadInt32();
        m_taskID = reader.ReadInt32();
        m_mapID = reader.ReadInt32();
        m_posX = reader.ReadInt32();
        m_posY = reader.ReadInt32();
        m_monsterID = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class MakeStrongDefManagerInstance : SingleInstance.SingleInstance<MakeStrongDefManager>
{
    public MakeStrongDefManagerInstance()
    {
    }
}
public class MakeStrongDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns whatever SingleInstance&lt;MakeStrongDefManager&gt;.instance holds.
    /// </summary>
    public static MakeStrongDefManager instance { get { return SingleInstance.SingleInstance<MakeStrongDefManager>.instance; } }
    private Dictionary<int, MakeStrongDef> m_data;
    public String m_fileName = "MakeStrongDef";
    public MakeStrongDefManager()
    {
		m_data = new Dictionary<int, MakeStrongDef>();
		m_path = "MakeStrongDef";
    }
    public MakeStrongDef GetDataByID(int id)
    {
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, MakeStrongDef> data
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
        // Requires a seekable stream, and stops when the position equals the length.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            MakeStrongDef def = new MakeStrongDef();
            def.LoadPublicData(reader);
            // Add throws on a duplicate id, with records read so far kept.
            m_data.Add(def.GetKey(), def);
        }
    }
}
