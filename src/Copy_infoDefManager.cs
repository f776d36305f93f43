/*
 * Loads Copy_infoDef records into a dictionary keyed by m_id and returns a row by id, or null when
 * the id is absent. Load clears the dictionary and then reads records until the stream position
 * equals its length. The static instance property returns the shared singleton.
 */
using System.Collections.Generic;
using System.IO;

public class Copy_infoDefManagerInstance : SingleInstance.SingleInstance<Copy_infoDefManager> { }

public class Copy_infoDefManager : ResourceBinaryFile
{
    /// <summary>
    /// This is the same object that Configure.LoadConfigure loads through
    /// SingleInstance&lt;Copy_infoDefManager&gt;.instance.
    /// </summary>
    public static Copy_infoDefManager instance { get { return SingleInstance.SingleInstance<Copy_infoDefManager>.instance; } }
    private Dictionary<int, Copy_infoDef> m_data;
    public string m_fileName = "Copy_infoDef";

    public Copy_infoDefManager()
        : base()
    {
        m_data = new Dictionary<int, Copy_infoDef>();
        m_path = "Copy_infoDef";
    }

    public Copy_infoDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, Copy_infoDef> data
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
            Copy_infoDef def = new Copy_infoDef();
            def.LoadPublicData(reader);
            // A repeated m_id makes Add throw partway through the file.
            m_data.Add(def.GetKey(), def);
        }
    }
}
