/*
 * Holds the VipDef records keyed by GetKey(), reached through the SingleInstance object. The
 * constructor sets m_path to "VipDef". Load clears the table and reads records until the stream's
 * position reaches its length, and GetDataByID gives null for an unknown id.
 */
using System.Collections.Generic;

public class VipDefManagerInstance : SingleInstance.SingleInstance<VipDefManager>
{
}

public class VipDefManager : ResourceBinaryFile 
{
    public static VipDefManager instance { get { return SingleInstance.SingleInstance<VipDefManager>.instance; } }
    private Dictionary<int, VipDef> m_data;

    public string m_fileName = "VipDef";

    public VipDefManager()
    {
        m_data = new Dictionary<int, VipDef>();
        m_path = "VipDef";
    }

    public VipDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, VipDef> data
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
            VipDef obj = new VipDef();
            obj.LoadPublicData(reader);

            // Dictionary.Add throws on a repeated key, so two records with the same key stop the
            // load.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
