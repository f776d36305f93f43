/*
 * Reads XilianDef records, five ints and a string each, from a binary resource into a dictionary
 * keyed by m_id.
 */
using System.Collections.Generic;

public class XilianDef
{
    public int m_id;
    public int m_coin;
    public int m_gold;
    public int m_bindgold;
    public int m_fix_num;
    public string m_fix_cost;
    /// <summary>
    /// Field order here is the file layout: 4-byte ints, then m_fix_cost as a length-prefixed
    /// string that ends the record.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_coin = reader.ReadInt32();
        m_gold = reader.ReadInt32();
        m_bindgold = reader.ReadInt32();
        m_fix_num = reader.ReadInt32();
        m_fix_cost = reader.ReadString();
    }
    public int GetKey(){ return m_id; }
}

public class XilianDefManagerInstance : SingleInstance.SingleInstance<XilianDefManager>
{
}

public class XilianDefManager : ResourceBinaryFile 
{
    private Dictionary<int, XilianDef> m_data;

    public string m_fileName = "XilianDef";

    public XilianDefManager()
    {
        m_data = new Dictionary<int, XilianDef>();
        m_path = "XilianDef";
    }

    /// <summary>
    /// Returns null for an absent id.
    /// </summary>
    public XilianDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, XilianDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        // Clearing first means each Load fully replaces the table.
        m_data.Clear();
        
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            XilianDef obj = new XilianDef();
            obj.LoadPublicData(reader);

            // Throws on a duplicate id.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
