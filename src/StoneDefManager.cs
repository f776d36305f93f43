/*
 * Reads StoneDef records into a dictionary keyed by m_id from the StoneDef resource. GetDataByID
 * and data expose it after Load.
 */
using System.IO;
using System.Collections.Generic;

public class StoneDefManagerInstance : SingleInstance.SingleInstance<StoneDefManager>
{
}


public class StoneDefManager : ResourceBinaryFile
{
	/// <summary>
	/// Reads SingleInstance.SingleInstance&lt;StoneDefManager&gt;.instance on every access.
	/// </summary>
	public static StoneDefManager instance { get { return SingleInstance.SingleInstance<StoneDefManager>.instance; } }
	private Dictionary<int, StoneDef> m_data;
	
	public string m_fileName = "StoneDef";
	public StoneDefManager()
	{
		m_data = new Dictionary<int, StoneDef>();
			m_path = "StoneDef";
	}

	public StoneDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, StoneDef> data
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
                StoneDef def = new StoneDef();
                def.LoadPublicData(reader);
                // A repeated m_id in the stream makes Add throw ArgumentException, so stone ids
                // must be unique.
                m_data.Add(def.GetKey(), def);
            }
	}
}
