/*
 * Holds ShopDef entries read from the ShopDef resource in a dictionary keyed by whatever
 * ShopDef.GetKey returns, and looks them up by that key.
 */
using System.IO;
using System.Collections.Generic;

public class ShopDefManagerInstance : SingleInstance.SingleInstance<ShopDefManager>
{
}


public class ShopDefManager : ResourceBinaryFile
{
	private Dictionary<int, ShopDef> m_data;
	
	public string m_fileName = "ShopDef";
	public ShopDefManager()
	{
		m_data = new Dictionary<int, ShopDef>();
			m_path = "ShopDef";
	}

	public ShopDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, ShopDef> data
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
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                ShopDef def = new ShopDef();
                def.LoadPublicData(reader);
                // A duplicate key throws ArgumentException mid-load, leaving m_data holding only
                // the records read before it.
                m_data.Add(def.GetKey(), def);
            }
	}
}
