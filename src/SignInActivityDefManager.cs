/*
 * Turns the SignInActivityDef binary resource into a dictionary of records keyed by id. Load fills
 * it, and GetDataByID or data read from it.
 */
using System.IO;
using System.Collections.Generic;

public class SignInActivityDefManagerInstance : SingleInstance.SingleInstance<SignInActivityDefManager>
{
}


public class SignInActivityDefManager : ResourceBinaryFile
{
	private Dictionary<int, SignInActivityDef> m_data;
	
	public string m_fileName = "SignInActivityDef";
	public SignInActivityDefManager()
	{
		m_data = new Dictionary<int, SignInActivityDef>();
			m_path = "SignInActivityDef";
	}

	public SignInActivityDef GetDataByID(int id)
	{
        // Returns null whenever the id was never loaded, including any id queried before Load has
        // run, since the dictionary starts empty.
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, SignInActivityDef> data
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
            // For an empty stream, length equals position at once, so Load leaves the dictionary
            // empty without error.
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                SignInActivityDef def = new SignInActivityDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
