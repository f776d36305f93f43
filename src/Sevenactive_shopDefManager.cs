/*
 * Builds an id-to-Sevenactive_shopDef dictionary from a binary resource and exposes it for single
 * lookups or as a whole.
 */
using System.IO;
using System.Collections.Generic;

public class Sevenactive_shopDefManagerInstance : SingleInstance.SingleInstance<Sevenactive_shopDefManager>
{
}


public class Sevenactive_shopDefManager : ResourceBinaryFile
{
	private Dictionary<int, Sevenactive_shopDef> m_data;
	
	public string m_fileName = "Sevenactive_shopDef";
	public Sevenactive_shopDefManager()
	{
		m_data = new Dictionary<int, Sevenactive_shopDef>();
			// m_path is not declared in this class, so it comes from ResourceBinaryFile. This
			// constructor only sets it to the resource name.
			m_path = "Sevenactive_shopDef";
	}

	public Sevenactive_shopDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, Sevenactive_shopDef> data
	{
		get
		{
			return m_data;
		}
	}
	protected override void Save(BinaryWriter writer)
	{
	}

	protected override void Load(BinaryReader reader)
	{
            m_data.Clear();
            // Reading BaseStream.Length requires a seekable stream. The end is checked only
            // between records, so a truncated final record throws inside LoadPublicData instead of
            // ending the loop.
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                Sevenactive_shopDef def = new Sevenactive_shopDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
