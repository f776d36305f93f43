/*
 * Loads Liveness_awardDef records from a binary resource into a dictionary keyed by id. Load reads
 * records until the stream ends. The static instance property exposes the shared manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class Liveness_awardDef
{
    public int m_id;
    public int m_liveness;
    public string m_awardItems;
    public int m_boxItemId;
    public Liveness_awardDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // Int32, Int32, a length-prefixed string, then Int32. m_boxItemId follows the
        // variable-length string, so its byte offset differs from record to record.
        m_id = reader.ReadInt32();
        m_liveness = reader.ReadInt32();
        m_awardItems = reader.ReadString();
        m_boxItemId = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class Liveness_awardDefManagerInstance : SingleInstance.SingleInstance<Liveness_awardDefManager>
{
    public Liveness_awardDefManagerInstance()
    {
    }
}
public class Liveness_awardDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns whatever SingleInstance&lt;Liveness_awardDefManager&gt;.instance holds.
    /// </summary>
    public static Liveness_awardDefManager instance { get { return SingleInstance.SingleInstance<Liveness_awardDefManager>.instance; } }
    private Dictionary<int, Liveness_awardDef> m_data;
    public String m_fileName = "Liveness_awardDef";
    public Liveness_awardDefManager()
    {
		m_data = new Dictionary<int, Liveness_awardDef>();
		m_path = "Liveness_awardDef";
    }
    public Liveness_awardDef GetDataByID(int id)
    {
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, Liveness_awardDef> data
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
        // Requires a seekable stream, because it reads BaseStream.Length.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Liveness_awardDef def = new Liveness_awardDef();
            def.LoadPublicData(reader);
            // A duplicate id makes Add throw, keeping the records read so far.
            m_data.Add(def.GetKey(), def);
        }
    }
}
