/*
 * Defines a wing record of 26 fields and a manager that reads consecutive records from a binary
 * resource into a dictionary keyed by m_id. Load clears the table, then builds one WingDef per
 * record until the position reaches the stream's length. Lookups go through GetDataByID or the
 * data property over that same dictionary.
 */
using System.Collections.Generic;

public class WingDef
{
    public int m_id;
    public int m_name;
    public int m_career;
    public int m_use_level;
    public int m_quality;
    public int m_level;
    public int m_cost_coin;
    public string m_cost_item;
    public int m_level_rate;
    public int m_add_pray;
    public int m_level_pray;
    public int m_next_id;
    public int m_hp;
    public int m_atk_min;
    public int m_atk_max;
    public int m_magic_min;
    public int m_magic_max;
    public int m_dow_min;
    public int m_dow_max;
    public int m_def;
    public int m_magic_def;
    public int m_add_speed;
    public int m_suck_blood;
    public int m_ignore_def;
    public string m_meshName;
    public string m_showList;
    /// <summary>
    /// Reads 23 ints and 3 length-prefixed strings; m_cost_item sits between m_cost_coin and
    /// m_level_rate, so its prefix sets where the remaining ints begin.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadInt32();
        m_career = reader.ReadInt32();
        m_use_level = reader.ReadInt32();
        m_quality = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_cost_coin = reader.ReadInt32();
        m_cost_item = reader.ReadString();
        m_level_rate = reader.ReadInt32();
        m_add_pray = reader.ReadInt32();
        m_level_pray = reader.ReadInt32();
        m_next_id = reader.ReadInt32();
        m_hp = reader.ReadInt32();
        m_atk_min = reader.ReadInt32();
        m_atk_max = reader.ReadInt32();
        m_magic_min = reader.ReadInt32();
        m_magic_max = reader.ReadInt32();
        m_dow_min = reader.ReadInt32();
        m_dow_max = reader.ReadInt32();
        m_def = reader.ReadInt32();
        m_magic_def = reader.ReadInt32();
        m_add_speed = reader.ReadInt32();
        m_suck_blood = reader.ReadInt32();
        m_ignore_def = reader.ReadInt32();
        m_meshName = reader.ReadString();
        m_showList = reader.ReadString();
    }
    public int GetKey(){ return m_id; }
}

public class WingDefManagerInstance : SingleInstance.SingleInstance<WingDefManager>
{
}

public class WingDefManager : ResourceBinaryFile 
{
    public static WingDefManager instance { get { return SingleInstance.SingleInstance<WingDefManager>.instance; } }
    private Dictionary<int, WingDef> m_data;

    public string m_fileName = "WingDef";

    public WingDefManager()
    {
        m_data = new Dictionary<int, WingDef>();
        m_path = "WingDef";
    }

    /// <summary>
    /// Returns null when no record has this id.
    /// </summary>
    public WingDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, WingDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        // Clearing first keeps a reload from mixing in records from an earlier file.
        m_data.Clear();
        
        // An empty stream yields an empty table; a record cut short makes the reader throw.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            WingDef obj = new WingDef();
            obj.LoadPublicData(reader);

            // Dictionary.Add throws if an id repeats.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
