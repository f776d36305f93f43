/*
 * Defines the TitleDef record, 32 fields read from a binary stream, and a manager that reads
 * consecutive records into a dictionary keyed by m_id. Load loops until the stream is exhausted,
 * handing the reader to each new TitleDef so it consumes exactly one record. This manager declares
 * no static instance property.
 */
using System.Collections.Generic;

public class TitleDef
{
    public int m_id;
    public int m_name;
    public int m_type;
    public int m_hp;
    public int m_mp;
    public int m_speed;
    public int m_attack_speed;
    public int m_phy_attack_bottom;
    public int m_phy_attack_top;
    public int m_magic_attack_bottom;
    public int m_magic_attack_top;
    public int m_dow_attack_bottom;
    public int m_dow_attack_top;
    public int m_phy_defence;
    public int m_magic_defence;
    public int m_hit;
    public int m_dodge;
    public int m_critrate;
    public int m_critdodge;
    public int m_critdamage;
    public int m_ignoredef;
    public int m_rebounddamage;
    public int m_suckblood;
    public int m_time;
    public int m_finish_type;
    public int m_finish_value;
    public string m_pre_list;
    public int m_gain_text;
    public string m_attribute;
    public string m_icon_label;
    public string m_icon;
    public int m_fight;
    /// <summary>
    /// Consumes 28 ints of 4 bytes and 4 length-prefixed strings; because strings vary in length, a
    /// record's size is known only by reading it, and one misread field shifts every record after
    /// it.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_hp = reader.ReadInt32();
        m_mp = reader.ReadInt32();
        m_speed = reader.ReadInt32();
        m_attack_speed = reader.ReadInt32();
        m_phy_attack_bottom = reader.ReadInt32();
        m_phy_attack_top = reader.ReadInt32();
        m_magic_attack_bottom = reader.ReadInt32();
        m_magic_attack_top = reader.ReadInt32();
        m_dow_attack_bottom = reader.ReadInt32();
        m_dow_attack_top = reader.ReadInt32();
        m_phy_defence = reader.ReadInt32();
        m_magic_defence = reader.ReadInt32();
        m_hit = reader.ReadInt32();
        m_dodge = reader.ReadInt32();
        m_critrate = reader.ReadInt32();
        m_critdodge = reader.ReadInt32();
        m_critdamage = reader.ReadInt32();
        m_ignoredef = reader.ReadInt32();
        m_rebounddamage = reader.ReadInt32();
        m_suckblood = reader.ReadInt32();
        m_time = reader.ReadInt32();
        m_finish_type = reader.ReadInt32();
        m_finish_value = reader.ReadInt32();
        // The first string follows the 26 ints from m_id to m_finish_value.
        m_pre_list = reader.ReadString();
        m_gain_text = reader.ReadInt32();
        m_attribute = reader.ReadString();
        m_icon_label = reader.ReadString();
        m_icon = reader.ReadString();
        m_fight = reader.ReadInt32();
    }
    public int GetKey(){ return m_id; }
}

public class TitleDefManagerInstance : SingleInstance.SingleInstance<TitleDefManager>
{
}

public class TitleDefManager : ResourceBinaryFile 
{
    /// <summary>
    /// Empty until Load runs; a Load that throws keeps whatever records were added before the
    /// failure.
    /// </summary>
    private Dictionary<int, TitleDef> m_data;

    public string m_fileName = "TitleDef";

    public TitleDefManager()
    {
        m_data = new Dictionary<int, TitleDef>();
        m_path = "TitleDef";
    }

    /// <summary>
    /// null for ids not in the table.
    /// </summary>
    public TitleDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, TitleDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        
        // The loop ends when the position equals the length, so a 0-byte stream adds nothing.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            TitleDef obj = new TitleDef();
            obj.LoadPublicData(reader);

            // Throws on a duplicate m_id.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
