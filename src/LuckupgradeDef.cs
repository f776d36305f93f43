/*
 * Loads LuckupgradeDef records from a binary resource into a dictionary keyed by id. Load decodes
 * fixed-size records until the stream ends. GetDataByID returns null for missing ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class LuckupgradeDef
{
    public int m_id;
    public int m_uprate;
    public int m_keeprate;
    public int m_downrate;
    public int m_can;
    public LuckupgradeDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // Five Int32 fields, 20 bytes per record, read in file order.
        m_id = reader.ReadInt32();
        m_uprate = reader.ReadInt32();
        m_keeprate = reader.ReadInt32();
        m_downrate = reader.ReadInt32();
        m_can = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class LuckupgradeDefManagerInstance : SingleInstance.SingleInstance<LuckupgradeDefManager>
{
    public LuckupgradeDefManagerInstance()
    {
    }
}
public class LuckupgradeDefManager : ResourceBinaryFile
{
    private Dictionary<int, LuckupgradeDef> m_data;
    public String m_fileName = "LuckupgradeDef";
    public LuckupgradeDefManager()
    {
		m_data = new Dictionary<int, LuckupgradeDef>();
		m_path = "LuckupgradeDef";
    }
    public LuckupgradeDef GetDataByID(int id)
    {
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LuckupgradeDef> data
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
        // A 60-byte file yields three records. A length that is not a multiple of 20 ends in
        // EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            LuckupgradeDef def = new LuckupgradeDef();
            def.LoadPublicData(reader);
            // Add throws ArgumentException on a repeated id.
            m_data.Add(def.GetKey(), def);
        }
    }
}
