/*
 * Keeps each Score_shopDef read from its binary resource in a dictionary keyed by m_id. Callers
 * get one record with GetDataByID or the live dictionary through data.
 */
using System.IO;
using System.Collections.Generic;

public class Score_shopDefManagerInstance : SingleInstance.SingleInstance<Score_shopDefManager>
{
}


public class Score_shopDefManager : ResourceBinaryFile
{
	private Dictionary<int, Score_shopDef> m_data;
	
	public string m_fileName = "Score_shopDef";
	public Score_shopDefManager()
	{
		m_data = new Dictionary<int, Score_shopDef>();
			m_path = "Score_shopDef";
	}

	public Score_shopDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, Score_shopDef> data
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
            // Records are read back to back until the position reaches the length. With 24-byte
            // records, a 72-byte stream yields three entries. A 70-byte stream leaves only 2 bytes
            // for the third record's last ReadInt32, which then throws EndOfStreamException.
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                Score_shopDef def = new Score_shopDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
