/*
 * Loads ChannelDef records from a binary stream into a dictionary keyed by m_id and answers
 * lookups by id. Load clears the dictionary and then reads records until the stream position
 * equals its length.
 */
using System.Collections.Generic;
using System.IO;

public class ChannelDefManagerInstance : SingleInstance.SingleInstance<ChannelDefManager> { }

public class ChannelDefManager : ResourceBinaryFile
{
    private Dictionary<int, ChannelDef> m_data;
    public string m_fileName = "ChannelDef";

    public ChannelDefManager()
        : base()
    {
        m_data = new Dictionary<int, ChannelDef>();
        m_path = "ChannelDef";
    }

    public ChannelDef GetDataByID(int id)
    {
        // An absent id gives null instead of the KeyNotFoundException the indexer would throw, so
        // callers must check the result for null.
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, ChannelDef> data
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
            ChannelDef def = new ChannelDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
