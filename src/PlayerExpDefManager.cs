/*
 * Fills an id-keyed dictionary from 16-byte PlayerExpDef records; with no strings, a file of N×16
 * bytes yields N rows, e.g. 1600 bytes gives 100.
 */
using System.IO;
using System.Collections.Generic;

public class PlayerExpDefManagerInstance : SingleInstance.SingleInstance<PlayerExpDefManager> { }

public class PlayerExpDefManager : ResourceBinaryFile
{
	public string m_fileName = "PlayerExpDef";
	private Dictionary<int, PlayerExpDef> m_data;
	
	public PlayerExpDefManager()
	{
		m_data = new Dictionary<int, PlayerExpDef>();
		m_path = "PlayerExpDef";
	}
	
	public PlayerExpDef GetDataByID(int id)
	{
		// Missing ids return null rather than throwing.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, PlayerExpDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PlayerExpDef temp = new PlayerExpDef();
            temp.LoadPublicData(reader);
            // Ids must be unique or Add throws.
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
