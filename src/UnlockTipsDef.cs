/*
 * Defines unlock tip records and a manager that reads them back to back from a binary resource
 * into a dictionary keyed by m_id.
 */
using System.Collections.Generic;

public class UnlockTipsDef
{
    public int m_id;
    public int m_beginId;
    public int m_endId;
    public int m_type;
    public int m_name;
    public int m_des;
    public string m_atlas;
    public string m_icon;
    public string m_taskIds;
    /// <summary>
    /// Six ints come first, then three length-prefixed strings; this order is the file's layout and
    /// cannot change on its own.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_beginId = reader.ReadInt32();
        m_endId = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_name = reader.ReadInt32();
        m_des = reader.ReadInt32();
        m_atlas = reader.ReadString();
        m_icon = reader.ReadString();
        m_taskIds = reader.ReadString();
    }
    public int GetKey(){ return m_id; }
}

public class UnlockTipsDefManagerInstance : SingleInstance.SingleInstance<UnlockTipsDefManager>
{
}

public class UnlockTipsDefManager : ResourceBinaryFile 
{
    private Dictionary<int, UnlockTipsDef> m_data;

    public string m_fileName = "UnlockTipsDef";

    public UnlockTipsDefManager()
    {
        m_data = new Dictionary<int, UnlockTipsDef>();
        m_path = "UnlockTipsDef";
    }

    /// <summary>
    /// Missing ids give null.
    /// </summary>
    public UnlockTipsDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    /// <summary>
    /// The returned dictionary is the manager's own table, refilled in place by each Load.
    /// </summary>
    public Dictionary<int, UnlockTipsDef> data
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
            UnlockTipsDef obj = new UnlockTipsDef();
            obj.LoadPublicData(reader);

            // Throws if an id appears twice, leaving the earlier records in the table.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
