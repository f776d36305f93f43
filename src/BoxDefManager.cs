/*
 * Reads BoxDef records from a binary stream into a dictionary keyed by each row's id, and serves
 * lookups from it. Load clears the dictionary and then reads records back to back until the stream
 * position reaches its length. GetDataByID returns null for an id that is not in the table.
 */
using System.Collections.Generic;
using System.IO;

public class BoxDefManagerInstance : SingleInstance.SingleInstance<BoxDefManager> { }

public class BoxDefManager : ResourceBinaryFile
{
    private Dictionary<int, BoxDef> m_data;
    public string m_fileName = "BoxDef";

    public BoxDefManager()
        : base()
    {
        m_data = new Dictionary<int, BoxDef>();
        m_path = "BoxDef";
    }

    public BoxDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, BoxDef> data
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
            BoxDef def = new BoxDef();
            def.LoadPublicData(reader);
            // Dictionary.Add throws on an id that was already added, so a table with a repeated id
            // fails to load at that row.
            m_data.Add(def.GetKey(), def);
        }
    }
}
