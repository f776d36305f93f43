/*
 * One sound entry: an Int32 id followed by a length-prefixed name string.
 */
using System.IO;

public class MusicDef
{
	public int m_id;
	public string m_name;
	
	public MusicDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
