/*
 * Reads 12-byte PlayerdropDef records back to back until position equals length and keeps them in
 * a dictionary keyed by m_id.
 */
using System.IO;
using System.Collections.Generic;

public class PlayerdropDefManagerInstance : SingleInstance.SingleInstance<PlayerdropDefManager> { }

public class PlayerdropDefManager : ResourceBinaryFile
{
	public string m_fileName = "PlayerdropDef";
	private Dictionary<int, PlayerdropDef> m_data;
	
	public PlayerdropDefManager()
	{
		m_data = new Dictionary<int, PlayerdropDef>();
		m_path = "PlayerdropDef";
	}
	
	public PlayerdropDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, PlayerdropDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        // Clearing first makes Load repeatable; rows from a previous load are dropped.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PlayerdropDef temp = new PlayerdropDef();
            temp.LoadPublicData(reader);
            // A repeated id throws ArgumentException.
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
