/*
 * Reads TeamCopyDef records from a binary resource one after another and stores them by m_id for
 * lookup through a singleton manager.
 */
using System.Collections.Generic;

public class TeamCopyDef
{
    public int m_id;
    public int m_count;
    public string m_monster;
    public int m_copyId;
    public int m_fighting;
    public string m_items;
    public string m_award;
    /// <summary>
    /// Layout per record: int id, int count, string, int, int, string, string; each string carries
    /// BinaryReader's length prefix.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_count = reader.ReadInt32();
        m_monster = reader.ReadString();
        m_copyId = reader.ReadInt32();
        m_fighting = reader.ReadInt32();
        m_items = reader.ReadString();
        m_award = reader.ReadString();
    }
    public int GetKey(){ return m_id; }
}

public class TeamCopyDefManagerInstance : SingleInstance.SingleInstance<TeamCopyDefManager>
{
}

public class TeamCopyDefManager : ResourceBinaryFile 
{
    public static TeamCopyDefManager instance { get { return SingleInstance.SingleInstance<TeamCopyDefManager>.instance; } }
    private Dictionary<int, TeamCopyDef> m_data;

    public string m_fileName = "TeamCopyDef";

    public TeamCopyDefManager()
    {
        m_data = new Dictionary<int, TeamCopyDef>();
        m_path = "TeamCopyDef";
    }

    /// <summary>
    /// null signals an unknown id.
    /// </summary>
    public TeamCopyDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    /// <summary>
    /// Exposes the live dictionary, not a copy, so changes made by callers persist until the next
    /// Load.
    /// </summary>
    public Dictionary<int, TeamCopyDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        // Cleared first so a reload does not mix old and new records.
        m_data.Clear();
        
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            TeamCopyDef obj = new TeamCopyDef();
            obj.LoadPublicData(reader);

            // Dictionary.Add rejects a second record with the same id by throwing.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
