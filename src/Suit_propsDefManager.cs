/*
 * Loads Suit_propsDef records into a dictionary keyed by m_id and serves lookups. A static
 * instance property also exposes the generic SingleInstance holder's object.
 */
using System.IO;
using System.Collections.Generic;

public class Suit_propsDefManagerInstance : SingleInstance.SingleInstance<Suit_propsDefManager>
{
}


public class Suit_propsDefManager : ResourceBinaryFile
{
	/// <summary>
	/// Returns SingleInstance.SingleInstance&lt;Suit_propsDefManager&gt;.instance on each read.
	/// </summary>
	public static Suit_propsDefManager instance { get { return SingleInstance.SingleInstance<Suit_propsDefManager>.instance; } }
	private Dictionary<int, Suit_propsDef> m_data;
	
	public string m_fileName = "Suit_propsDef";
	public Suit_propsDefManager()
	{
		m_data = new Dictionary<int, Suit_propsDef>();
			m_path = "Suit_propsDef";
	}

	public Suit_propsDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, Suit_propsDef> data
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
            // The loop has no record count, so the stream must end exactly after the last record's
            // final int.
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                Suit_propsDef def = new Suit_propsDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
