using System.IO;
using System.Collections.Generic;

public class Strength_costDefManagerInstance : SingleInstance.SingleInstance<Strength_costDefManager>
{
}


/// <summary>
/// Collects Strength_costDef records from the Strength_costDef resource into a dictionary keyed by
/// m_iD and answers lookups by that value.
/// </summary>
public class Strength_costDefManager : ResourceBinaryFile
{
	private Dictionary<int, Strength_costDef> m_data;
	
	public string m_fileName = "Strength_costDef";
	public Strength_costDefManager()
	{
		m_data = new Dictionary<int, Strength_costDef>();
			m_path = "Strength_costDef";
	}

	public Strength_costDef GetDataByID(int id)
	{
        // A key absent from the table returns null, and so does any key queried before Load has
        // filled it.
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, Strength_costDef> data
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
            // Each iteration reads one 44-byte record, so the loop runs length / 44 times for a
            // well-formed stream.
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                Strength_costDef def = new Strength_costDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
