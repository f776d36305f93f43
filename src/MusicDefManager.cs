/*
 * Reads MusicDef records from the stream into a dictionary keyed by id until the stream position
 * reaches its length, then answers lookups.
 */
using System.IO;
using System.Collections.Generic;

public class MusicDefManagerInstance : SingleInstance.SingleInstance<MusicDefManager> { }

public class MusicDefManager : ResourceBinaryFile
{
	public string m_fileName = "MusicDef";
	private Dictionary<int, MusicDef> m_data;
	
	public MusicDefManager()
	{
		m_data = new Dictionary<int, MusicDef>();
		m_path = "MusicDef";
	}
	
	public MusicDef GetDataByID(int id)
	{
		// Missing ids give null, so callers must check before use.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, MusicDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            MusicDef temp = new MusicDef();
            temp.LoadPublicData(reader);
            // Ids must be unique; Add rejects a repeat with ArgumentException.
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
