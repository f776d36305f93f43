/*
 * Loads Discount_shopDef records from a binary stream into a dictionary keyed by m_id and looks
 * rows up by id, returning null when one is missing. Load clears the dictionary and reads records
 * until the stream is exhausted.
 */
using System.Collections.Generic;
using System.IO;

public class Discount_shopDefManagerInstance : SingleInstance.SingleInstance<Discount_shopDefManager> { }

public class Discount_shopDefManager : ResourceBinaryFile
{
    private Dictionary<int, Discount_shopDef> m_data;
    public string m_fileName = "Discount_shopDef";

    public Discount_shopDefManager()
        : base()
    {
        m_data = new Dictionary<int, Discount_shopDef>();
        m_path = "Discount_shopDef";
    }

    public Discount_shopDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, Discount_shopDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // Only exact equality of position and length ends the loop, so a short final record throws
        // EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Discount_shopDef def = new Discount_shopDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
