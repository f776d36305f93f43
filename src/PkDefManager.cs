/*
 * Reads 8-byte PkDef records until the stream ends and stores them by id; a 40-byte file gives
 * five rows, while 44 bytes makes the last read throw EndOfStreamException.
 */
using System.IO;
using System.Collections.Generic;

public class PkDefManagerInstance : SingleInstance.SingleInstance<PkDefManager> { }

public class PkDefManager : ResourceBinaryFile
{
	public string m_fileName = "PkDef";
	private Dictionary<int, PkDef> m_data;
	
	public PkDefManager()
	{
		m_data = new Dictionary<int, PkDef>();
		m_path = "PkDef";
	}
	
	public PkDef GetDataByID(int id)
	{
		// Returns null for ids not in the file.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, PkDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PkDef temp = new PkDef();
            temp.LoadPublicData(reader);
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
