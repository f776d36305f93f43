/*
 * Loads Change_targetDef records into a dictionary keyed by scene id and returns the row for a
 * scene, or null when that scene has none. Load clears the dictionary first and then reads records
 * until the stream ends.
 */
using System.Collections.Generic;
using System.IO;

public class Change_targetDefManagerInstance : SingleInstance.SingleInstance<Change_targetDefManager> { }

public class Change_targetDefManager : ResourceBinaryFile
{
    private Dictionary<int, Change_targetDef> m_data;
    public string m_fileName = "Change_targetDef";

    public Change_targetDefManager()
        : base()
    {
        m_data = new Dictionary<int, Change_targetDef>();
        m_path = "Change_targetDef";
    }

    public Change_targetDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, Change_targetDef> data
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
            Change_targetDef def = new Change_targetDef();
            def.LoadPublicData(reader);
            // Two rows for the same scene make Add throw, which ends the load with the rows read
            // so far still in m_data.
            m_data.Add(def.GetKey(), def);
        }
    }
}
