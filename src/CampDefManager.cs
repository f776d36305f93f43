/*
 * Loads CampDef records from a binary stream into a dictionary keyed by m_iD and returns a row by
 * id, or null when the id is absent. Load clears the dictionary before reading records until the
 * stream position reaches its length.
 */
using System.Collections.Generic;
using System.IO;

public class CampDefManagerInstance : SingleInstance.SingleInstance<CampDefManager> { }

public class CampDefManager : ResourceBinaryFile
{
    private Dictionary<int, CampDef> m_data;
    public string m_fileName = "CampDef";

    public CampDefManager()
        : base()
    {
        m_data = new Dictionary<int, CampDef>();
        m_path = "CampDef";
    }

    public CampDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, CampDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // The loop stops only when position equals length exactly, so a record cut short at the
        // end makes a read throw EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            CampDef def = new CampDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
