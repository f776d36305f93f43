/*
 * Loads BuffDef records from a binary stream into a dictionary keyed by id and answers id lookups,
 * returning null for unknown ids. Load empties the dictionary first and then reads records until
 * the stream position equals its length. A static instance property exposes the shared singleton
 * directly.
 */
using System.Collections.Generic;
using System.IO;

public class BuffDefManagerInstance : SingleInstance.SingleInstance<BuffDefManager> { }

public class BuffDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns the same object as SingleInstance&lt;BuffDefManager&gt;.instance, which
    /// Configure.LoadConfigure loads, so callers using this property see that loaded table.
    /// </summary>
    public static BuffDefManager instance { get { return SingleInstance.SingleInstance<BuffDefManager>.instance; } }
    private Dictionary<int, BuffDef> m_data;
    public string m_fileName = "BuffDef";

    public BuffDefManager()
        : base()
    {
        m_data = new Dictionary<int, BuffDef>();
        m_path = "BuffDef";
    }

    public BuffDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, BuffDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            BuffDef def = new BuffDef();
            def.LoadPublicData(reader);
            // A repeated buff id makes Add throw and stops the load partway.
            m_data.Add(def.GetKey(), def);
        }
    }
}
