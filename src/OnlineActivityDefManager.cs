/*
 * Turns the OnlineActivityDef stream into an id-keyed dictionary: each loop pass creates an empty
 * record, lets it read its own fields, then files it under GetKey.
 */
using System.IO;
using System.Collections.Generic;

public class OnlineActivityDefManagerInstance : SingleInstance.SingleInstance<OnlineActivityDefManager> { }

public class OnlineActivityDefManager : ResourceBinaryFile
{
	public string m_fileName = "OnlineActivityDef";
	private Dictionary<int, OnlineActivityDef> m_data;
	
	public OnlineActivityDefManager()
	{
		m_data = new Dictionary<int, OnlineActivityDef>();
		m_path = "OnlineActivityDef";
	}
	
	public OnlineActivityDef GetDataByID(int id)
	{
		// Returns null for ids absent from the loaded file.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// This is the live table, not a copy.
	/// </summary>
	public Dictionary<int, OnlineActivityDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            OnlineActivityDef temp = new OnlineActivityDef();
            temp.LoadPublicData(reader);
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
