/*
 * Holds door records of five ints each, read from a binary resource into a dictionary keyed by
 * m_id.
 */
using System.Collections.Generic;

public class TransdoorsDef
{
    public int m_id;
    public int m_srcMapId;
    public int m_desMapId;
    public int m_desId;
    public int m_desLanguage;
    /// <summary>
    /// Each record is exactly 20 bytes, five 4-byte little-endian ints, so a valid stream length is
    /// a multiple of 20; a 45-byte stream loads two records and then throws on the third.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_srcMapId = reader.ReadInt32();
        m_desMapId = reader.ReadInt32();
        m_desId = reader.ReadInt32();
        m_desLanguage = reader.ReadInt32();
    }
    public int GetKey(){ return m_id; }
}

public class TransdoorsDefManagerInstance : SingleInstance.SingleInstance<TransdoorsDefManager>
{
}

public class TransdoorsDefManager : ResourceBinaryFile 
{
    private Dictionary<int, TransdoorsDef> m_data;

    public string m_fileName = "TransdoorsDef";

    public TransdoorsDefManager()
    {
        m_data = new Dictionary<int, TransdoorsDef>();
        m_path = "TransdoorsDef";
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public TransdoorsDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, TransdoorsDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            TransdoorsDef obj = new TransdoorsDef();
            obj.LoadPublicData(reader);

            // Duplicate ids throw from Add.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
