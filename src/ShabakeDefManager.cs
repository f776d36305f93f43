/*
 * Fills a dictionary of ShabakeDef keyed by m_id from a binary stream and hands out entries by id
 * or as the whole table.
 */
using System.IO;
using System.Collections.Generic;

public class ShabakeDefManagerInstance : SingleInstance.SingleInstance<ShabakeDefManager>
{
}


public class ShabakeDefManager : ResourceBinaryFile
{
	private Dictionary<int, ShabakeDef> m_data;
	
	public string m_fileName = "ShabakeDef";
	public ShabakeDefManager()
	{
		m_data = new Dictionary<int, ShabakeDef>();
			m_path = "ShabakeDef";
	}

	public ShabakeDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, ShabakeDef> data
	{
		// Returns the dictionary itself, not a copy. Changes made through it are seen by
		// GetDataByID and are discarded when the next Load clears it.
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
                ShabakeDef def = new ShabakeDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
