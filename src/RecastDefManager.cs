/*
 * Holds RecastDef rows in an id-keyed dictionary filled from the RecastDef resource, reachable
 * through the static instance property or the SingleInstance holder.
 */
using System.IO;
using System.Collections.Generic;

public class RecastDefManagerInstance : SingleInstance.SingleInstance<RecastDefManager> { }

public class RecastDefManager : ResourceBinaryFile
{
	/// <summary>
	/// Static shortcut to SingleInstance&lt;RecastDefManager&gt;.instance.
	/// </summary>
	public static RecastDefManager instance { get { return SingleInstance.SingleInstance<RecastDefManager>.instance; } }
	public string m_fileName = "RecastDef";
	private Dictionary<int, RecastDef> m_data;
	
	public RecastDefManager()
	{
		m_data = new Dictionary<int, RecastDef>();
		m_path = "RecastDef";
	}
	
	public RecastDef GetDataByID(int id)
	{
		// Null means the id was not in the last loaded file.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// Returns the dictionary Load reuses, so callers' edits persist until the next Load clears it.
	/// </summary>
	public Dictionary<int, RecastDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            RecastDef temp = new RecastDef();
            temp.LoadPublicData(reader);
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
