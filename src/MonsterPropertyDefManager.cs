/*
 * Builds an id-keyed dictionary of MonsterPropertyDef from the MonsterPropertyDef resource and
 * serves lookups, with a static instance property forwarding to the SingleInstance holder.
 */
using System.IO;
using System.Collections.Generic;

public class MonsterPropertyDefManagerInstance : SingleInstance.SingleInstance<MonsterPropertyDefManager> { }

public class MonsterPropertyDefManager : ResourceBinaryFile
{
	public static MonsterPropertyDefManager instance { get { return SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance; } }
	public string m_fileName = "MonsterPropertyDef";
	private Dictionary<int, MonsterPropertyDef> m_data;
	
	public MonsterPropertyDefManager()
	{
		m_data = new Dictionary<int, MonsterPropertyDef>();
		m_path = "MonsterPropertyDef";
	}
	
	public MonsterPropertyDef GetDataByID(int id)
	{
		// Yields null for an unknown id instead of throwing.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// Returns the same dictionary object that Load clears and refills, so a held reference sees
	/// the new contents after a reload.
	/// </summary>
	public Dictionary<int, MonsterPropertyDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            MonsterPropertyDef temp = new MonsterPropertyDef();
            temp.LoadPublicData(reader);
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
