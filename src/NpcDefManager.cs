/*
 * Holds all NpcDef rows in an id-keyed dictionary, loaded from the NpcDef resource and reachable
 * through the static instance property or the SingleInstance holder.
 */
using System.IO;
using System.Collections.Generic;

public class NpcDefManagerInstance : SingleInstance.SingleInstance<NpcDefManager> { }

public class NpcDefManager : ResourceBinaryFile
{
	public static NpcDefManager instance { get { return SingleInstance.SingleInstance<NpcDefManager>.instance; } }
	public string m_fileName = "NpcDef";
	private Dictionary<int, NpcDef> m_data;
	
	public NpcDefManager()
	{
		m_data = new Dictionary<int, NpcDef>();
		m_path = "NpcDef";
	}
	
	public NpcDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, NpcDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        // Each pass reads exactly one whole record; a file ending mid-record throws
        // EndOfStreamException rather than ending the loop.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            NpcDef temp = new NpcDef();
            temp.LoadPublicData(reader);
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
