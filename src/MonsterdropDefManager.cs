/*
 * Fills an id-keyed dictionary with MonsterdropDef records read back to back from the stream until
 * its end, and serves them by id.
 */
using System.IO;
using System.Collections.Generic;

public class MonsterdropDefManagerInstance : SingleInstance.SingleInstance<MonsterdropDefManager> { }

public class MonsterdropDefManager : ResourceBinaryFile
{
	public string m_fileName = "MonsterdropDef";
	private Dictionary<int, MonsterdropDef> m_data;
	
	public MonsterdropDefManager()
	{
		m_data = new Dictionary<int, MonsterdropDef>();
		m_path = "MonsterdropDef";
	}
	
	public MonsterdropDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, MonsterdropDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        // Clearing first means a repeated Load leaves only the newest file's rows.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            MonsterdropDef temp = new MonsterdropDef();
            temp.LoadPublicData(reader);
            // A duplicate id makes Add throw and stops the load partway.
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
