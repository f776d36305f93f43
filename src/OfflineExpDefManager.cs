/*
 * Loads OfflineExpDef rows into a dictionary keyed by m_id, not by m_level, and exposes it through
 * GetDataByID, data and a static instance property.
 */
using System.IO;
using System.Collections.Generic;

public class OfflineExpDefManagerInstance : SingleInstance.SingleInstance<OfflineExpDefManager> { }

public class OfflineExpDefManager : ResourceBinaryFile
{
	public static OfflineExpDefManager instance { get { return SingleInstance.SingleInstance<OfflineExpDefManager>.instance; } }
	public string m_fileName = "OfflineExpDef";
	private Dictionary<int, OfflineExpDef> m_data;
	
	public OfflineExpDefManager()
	{
		m_data = new Dictionary<int, OfflineExpDef>();
		m_path = "OfflineExpDef";
	}
	
	public OfflineExpDef GetDataByID(int id)
	{
		// Lookup is by record id; finding a row for a given level means scanning data.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, OfflineExpDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            OfflineExpDef temp = new OfflineExpDef();
            temp.LoadPublicData(reader);
            // Throws on a repeated id, leaving earlier rows loaded.
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
