/*
 * Describes world boss records and a singleton manager that loads them from a binary resource into
 * a dictionary keyed by m_id, reading one record after another until the stream is exhausted.
 */
using System.Collections.Generic;

public class WorldBossDef
{
    public int m_id;
    public string m_modelname;
    public int m_minlevel;
    public int m_name;
    public int m_info;
    public int m_place;
    public int m_mapID;
    public int m_posX;
    public int m_posY;
    public string m_reward_zs;
    public string m_reward_fs;
    public string m_reward_ds;
    public int m_model_scale;
    /// <summary>
    /// Reads 13 fields: int id, string model name, seven ints through m_posY, three strings, then
    /// the int m_model_scale; changing this order misaligns every following record.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_modelname = reader.ReadString();
        m_minlevel = reader.ReadInt32();
        m_name = reader.ReadInt32();
        m_info = reader.ReadInt32();
        m_place = reader.ReadInt32();
        m_mapID = reader.ReadInt32();
        m_posX = reader.ReadInt32();
        m_posY = reader.ReadInt32();
        m_reward_zs = reader.ReadString();
        m_reward_fs = reader.ReadString();
        m_reward_ds = reader.ReadString();
        m_model_scale = reader.ReadInt32();
    }
    public int GetKey(){ return m_id; }
}

public class WorldBossDefManagerInstance : SingleInstance.SingleInstance<WorldBossDefManager>
{
}

public class WorldBossDefManager : ResourceBinaryFile 
{
    public static WorldBossDefManager instance { get { return SingleInstance.SingleInstance<WorldBossDefManager>.instance; } }
    private Dictionary<int, WorldBossDef> m_data;

    public string m_fileName = "WorldBossDef";

    public WorldBossDefManager()
    {
        m_data = new Dictionary<int, WorldBossDef>();
        m_path = "WorldBossDef";
    }

    /// <summary>
    /// null for an id that no record carried.
    /// </summary>
    public WorldBossDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    /// <summary>
    /// Shares the live table; edits made through it persist until the next Load clears it.
    /// </summary>
    public Dictionary<int, WorldBossDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        
        // Runs until the position equals the length; a partial trailing record throws.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            WorldBossDef obj = new WorldBossDef();
            obj.LoadPublicData(reader);

            // A duplicate id throws from Add.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
