/// <summary>
/// Holds one row of an Int32, a string and two Int32 values. GetKey returns m_sceneid, so the table
/// keeps one row per scene.
/// </summary>
public class Change_targetDef
{
	public int m_sceneid;
	public string m_targetid;
	public int m_target_area;
	public int m_role_area;

	public Change_targetDef()
	{
	}
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_sceneid = reader.ReadInt32();
		m_targetid = reader.ReadString();
		m_target_area = reader.ReadInt32();
		m_role_area = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_sceneid;
	}
}
