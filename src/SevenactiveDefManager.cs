/*
 * Parses a stream of SevenactiveDef records into a dictionary keyed by m_id, then answers id
 * lookups. It returns null for ids the stream did not contain.
 */
using System.IO;
using System.Collections.Generic;

public class SevenactiveDefManagerInstance : SingleInstance.SingleInstance<SevenactiveDefManager>
{
}


public class SevenactiveDefManager : ResourceBinaryFile
{
	private Dictionary<int, SevenactiveDef> m_data;
	
	public string m_fileName = "SevenactiveDef";
	public SevenactiveDefManager()
	{
		m_data = new Dictionary<int, SevenactiveDef>();
			m_path = "SevenactiveDef";
	}

	public SevenactiveDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, SevenactiveDef> data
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
            // Clearing first lets Load run again on the same instance. Without it, each re-added
            // id would already be present and Add would throw.
            m_data.Clear();
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                SevenactiveDef def = new SevenactiveDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
