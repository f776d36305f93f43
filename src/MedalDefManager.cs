/*
 * Keeps the MedalDef table in a dictionary keyed by id: Load empties it and refills it from the
 * stream record by record, and GetDataByID and data read it afterwards.
 */
using System.IO;
using System.Collections.Generic;

public class MedalDefManagerInstance : SingleInstance.SingleInstance<MedalDefManager> { }

public class MedalDefManager : ResourceBinaryFile
{
	public string m_fileName = "MedalDef";
	private Dictionary<int, MedalDef> m_data;
	
	public MedalDefManager()
	{
		m_data = new Dictionary<int, MedalDef>();
		m_path = "MedalDef";
	}
	
	public MedalDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, MedalDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        // Ends only when position equals length; a record cut short makes the reader throw
        // EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            MedalDef temp = new MedalDef();
            temp.LoadPublicData(reader);
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
