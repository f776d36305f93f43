/*
 * Reads System_stringDef records from the System_stringDef resource into an id-keyed dictionary
 * and returns them by id or as a whole.
 */
using System.IO;
using System.Collections.Generic;

public class System_stringDefManagerInstance : SingleInstance.SingleInstance<System_stringDefManager>
{
}


public class System_stringDefManager : ResourceBinaryFile
{
	private Dictionary<int, System_stringDef> m_data;
	
	public string m_fileName = "System_stringDef";
	public System_stringDefManager()
	{
		m_data = new Dictionary<int, System_stringDef>();
			m_path = "System_stringDef";
	}

	public System_stringDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, System_stringDef> data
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
            // Emptying the table first makes Load repeatable. A failure partway through leaves
            // only the records read before it.
            m_data.Clear();	
            while (reader.BaseStream.Length != reader.BaseStream.Position)
			{
				System_stringDef def = new System_stringDef();
				def.LoadPublicData(reader);
				m_data.Add(def.GetKey(), def);
			}
	}
}
