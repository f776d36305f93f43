/*
 * Loads PlayerPropertyDef records, 92 bytes each, into a dictionary keyed by m_id and serves them
 * by that id; a 920-byte file yields ten rows.
 */
using System.IO;
using System.Collections.Generic;

public class PlayerPropertyDefManagerInstance : SingleInstance.SingleInstance<PlayerPropertyDefManager> { }

public class PlayerPropertyDefManager : ResourceBinaryFile
{
	public string m_fileName = "PlayerPropertyDef";
	private Dictionary<int, PlayerPropertyDef> m_data;
	
	public PlayerPropertyDefManager()
	{
		m_data = new Dictionary<int, PlayerPropertyDef>();
		m_path = "PlayerPropertyDef";
	}
	
	public PlayerPropertyDef GetDataByID(int id)
	{
		// Keyed by m_id only, so a level-and-career lookup has to search data.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, PlayerPropertyDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        // The loop exits only at the exact end of the stream; a length that is not a multiple of
        // 92 throws during the last record.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PlayerPropertyDef temp = new PlayerPropertyDef();
            temp.LoadPublicData(reader);
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
