/*
 * Loads SandcastleDef records from a binary stream into a dictionary keyed by each record's GetKey
 * value and answers lookups from it. The constructor only creates an empty dictionary, so
 * GetDataByID and data return nothing until Load has run.
 */
using System.IO;
using System.Collections.Generic;

public class SandcastleDefManagerInstance : SingleInstance.SingleInstance<SandcastleDefManager>
{
}


public class SandcastleDefManager : ResourceBinaryFile
{
	private Dictionary<int, SandcastleDef> m_data;
	
	public string m_fileName = "SandcastleDef";
	public SandcastleDefManager()
	{
		m_data = new Dictionary<int, SandcastleDef>();
			m_path = "SandcastleDef";
	}

	public SandcastleDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, SandcastleDef> data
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
                SandcastleDef def = new SandcastleDef();
                def.LoadPublicData(reader);
                // Dictionary.Add throws ArgumentException when two records share a key. The stream
                // must therefore hold unique ids, and records read before the duplicate stay in
                // m_data.
                m_data.Add(def.GetKey(), def);
            }
	}
}
