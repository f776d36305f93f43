/*
 * Describes one task record read from a binary resource and a manager that loads every record into
 * a table keyed by id. The manager's Load creates a TaskDef per record and calls LoadPublicData,
 * which reads each field in a fixed order, until the stream's position reaches its length. Lookups
 * go through GetDataByID or the data property, both over the same dictionary that Load clears and
 * refills.
 */
using System.Collections.Generic;

public class TaskDef
{
    public int m_id;
    public int m_taskName;
    public int m_type;
    public int m_detailType;
    public int m_secondType;
    public int m_markType;
    public string m_taskjump;
    public int m_camp;
    public int m_guide;
    public string m_prevId;
    public string m_nextId;
    public int m_minLevel;
    public int m_maxLevel;
    public int m_useItemId;
    public int m_startNpc;
    public int m_endNpc;
    public int m_awardExp;
    public int m_awardCoin;
    public int m_awardDevote;
    public int m_awardLeagueCoin;
    public string m_awardItems;
    public string m_zhanShiAwardItems;
    public string m_faShiAwardItems;
    public string m_daoShiAwardItems;
    public string m_target;
    public int m_completeLevel;
    public int m_simpleDes;
    public int m_description;
    public int m_startNpcTalk;
    public int m_endNpcTalk;
    public string m_path;
    public int m_quality;
    public string m_doublereward;
    /// <summary>
    /// Reads fields strictly in declaration order: each int is 4 little-endian bytes and each
    /// string is a length-prefixed UTF-8 string as BinaryReader stores it, so reordering or adding
    /// a field here changes how every later record is read.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_taskName = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_detailType = reader.ReadInt32();
        m_secondType = reader.ReadInt32();
        m_markType = reader.ReadInt32();
        m_taskjump = reader.ReadString();
        m_camp = reader.ReadInt32();
        m_guide = reader.ReadInt32();
        m_prevId = reader.ReadString();
        m_nextId = reader.ReadString();
        m_minLevel = reader.ReadInt32();
        m_maxLevel = reader.ReadInt32();
        m_useItemId = reader.ReadInt32();
        m_startNpc = reader.ReadInt32();
        m_endNpc = reader.ReadInt32();
        m_awardExp = reader.ReadInt32();
        m_awardCoin = reader.ReadInt32();
        m_awardDevote = reader.ReadInt32();
        m_awardLeagueCoin = reader.ReadInt32();
        m_awardItems = reader.ReadString();
        m_zhanShiAwardItems = reader.ReadString();
        m_faShiAwardItems = reader.ReadString();
        m_daoShiAwardItems = reader.ReadString();
        m_target = reader.ReadString();
        m_completeLevel = reader.ReadInt32();
        m_simpleDes = reader.ReadInt32();
        m_description = reader.ReadInt32();
        m_startNpcTalk = reader.ReadInt32();
        m_endNpcTalk = reader.ReadInt32();
        m_path = reader.ReadString();
        m_quality = reader.ReadInt32();
        m_doublereward = reader.ReadString();
    }
    public int GetKey(){ return m_id; }
}

public class TaskDefManagerInstance : SingleInstance.SingleInstance<TaskDefManager>
{
}

public class TaskDefManager : ResourceBinaryFile 
{
    public static TaskDefManager instance { get { return SingleInstance.SingleInstance<TaskDefManager>.instance; } }
    /// <summary>
    /// Empty until Load runs.
    /// </summary>
    private Dictionary<int, TaskDef> m_data;

    public string m_fileName = "TaskDef";

    public TaskDefManager()
    {
        m_data = new Dictionary<int, TaskDef>();
        m_path = "TaskDef";
    }

    /// <summary>
    /// Returns null for an id that was not loaded rather than throwing.
    /// </summary>
    public TaskDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, TaskDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        
        // Stops when the position equals the length; a stream that ends partway through a record
        // makes the reader throw EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            TaskDef obj = new TaskDef();
            obj.LoadPublicData(reader);

            // Add throws if two records share an id.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
