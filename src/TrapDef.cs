/*
 * Defines a trap record and a manager that reads every record from a binary resource into a table
 * keyed by m_id.
 */
using System.Collections.Generic;

public class TrapDef
{
    public int m_id;
    public string m_name;
    public int m_dx;
    public int m_dy;
    public int m_damagetype;
    public int m_power;
    public int m_powerpercent;
    public int m_attackPowerPercent;
    public int m_interval;
    public int m_duration;
    public int m_skill_id;
    public string m_resId;
    /// <summary>
    /// Reads in order: int id, string name, nine ints, then the string m_resId; the name's length
    /// prefix decides where the ints start.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadString();
        m_dx = reader.ReadInt32();
        m_dy = reader.ReadInt32();
        m_damagetype = reader.ReadInt32();
        m_power = reader.ReadInt32();
        m_powerpercent = reader.ReadInt32();
        m_attackPowerPercent = reader.ReadInt32();
        m_interval = reader.ReadInt32();
        m_duration = reader.ReadInt32();
        m_skill_id = reader.ReadInt32();
        m_resId = reader.ReadString();
    }
    public int GetKey(){ return m_id; }
}

public class TrapDefManagerInstance : SingleInstance.SingleInstance<TrapDefManager>
{
}

public class TrapDefManager : ResourceBinaryFile 
{
    private Dictionary<int, TrapDef> m_data;

    public string m_fileName = "TrapDef";

    public TrapDefManager()
    {
        m_data = new Dictionary<int, TrapDef>();
        m_path = "TrapDef";
    }

    /// <summary>
    /// Yields null rather than throwing for absent ids.
    /// </summary>
    public TrapDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, TrapDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        // Clears previous records so repeated loads replace the table.
        m_data.Clear();
        
        // Stops exactly at the stream's end; a truncated last record throws EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            TrapDef obj = new TrapDef();
            obj.LoadPublicData(reader);

            // A second record with an existing id throws.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
