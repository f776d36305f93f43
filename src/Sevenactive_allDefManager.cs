/*
 * Reads Sevenactive_allDef records until its stream is exhausted and stores them by id.
 * GetDataByID and data give read access once Load has filled the dictionary.
 */
using System.IO;
using System.Collections.Generic;

public class Sevenactive_allDefManagerInstance : SingleInstance.SingleInstance<Sevenactive_allDefManager>
{
}


public class Sevenactive_allDefManager : ResourceBinaryFile
{
	private Dictionary<int, Sevenactive_allDef> m_data;
	
	public string m_fileName = "Sevenactive_allDef";
	public Sevenactive_allDefManager()
	{
		m_data = new Dictionary<int, Sevenactive_allDef>();
			m_path = "Sevenactive_allDef";
	}

	public Sevenactive_allDef GetDataByID(int id)
	{
        // A missing id gives null rather than an exception, so callers must check the result. The
        // ContainsKey test and the indexer each perform a lookup of the key.
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, Sevenactive_allDef> data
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
                Sevenactive_allDef def = new Sevenactive_allDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
