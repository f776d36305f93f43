/*
 * Reads unlock records, three ints and a string each, from a binary resource and indexes them by
 * m_id in a singleton manager.
 */
using System.Collections.Generic;

public class UnlockDef
{
    public int m_id;
    public int m_taskId;
    public int m_name;
    public string m_iconname;
    /// <summary>
    /// The order must stay id, task id, name, then icon name, matching the stored layout.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_taskId = reader.ReadInt32();
        m_name = reader.ReadInt32();
        m_iconname = reader.ReadString();
    }
    public int GetKey(){ return m_id; }
}

public class UnlockDefManagerInstance : SingleInstance.SingleInstance<UnlockDefManager>
{
}

public class UnlockDefManager : ResourceBinaryFile 
{
    public static UnlockDefManager instance { get { return SingleInstance.SingleInstance<UnlockDefManager>.instance; } }
    private Dictionary<int, UnlockDef> m_data;

    public string m_fileName = "UnlockDef";

    public UnlockDefManager()
    {
        m_data = new Dictionary<int, UnlockDef>();
        m_path = "UnlockDef";
    }

    /// <summary>
    /// null when the id was not loaded.
    /// </summary>
    public UnlockDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, UnlockDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        
        // Each pass consumes one whole record; leftover bytes shorter than a record make the
        // reader throw.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            UnlockDef obj = new UnlockDef();
            obj.LoadPublicData(reader);

            // Add throws when an id repeats.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
