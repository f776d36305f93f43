/*
 * Loads Daily_goalDef records from a binary stream into a dictionary keyed by m_id and answers id
 * lookups, returning null for unknown ids. Load clears previous rows first, then reads records
 * until the stream position reaches its length.
 */
using System.Collections.Generic;
using System.IO;

public class Daily_goalDefManagerInstance : SingleInstance.SingleInstance<Daily_goalDefManager> { }

public class Daily_goalDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns SingleInstance&lt;Daily_goalDefManager&gt;.instance, the same object
    /// Configure.LoadConfigure fills.
    /// </summary>
    public static Daily_goalDefManager instance { get { return SingleInstance.SingleInstance<Daily_goalDefManager>.instance; } }
    private Dictionary<int, Daily_goalDef> m_data;
    public string m_fileName = "Daily_goalDef";

    public Daily_goalDefManager()
        : base()
    {
        m_data = new Dictionary<int, Daily_goalDef>();
        m_path = "Daily_goalDef";
    }

    public Daily_goalDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, Daily_goalDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        // Clearing first means a second load replaces the table instead of failing on ids that are
        // already present.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Daily_goalDef def = new Daily_goalDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
