/// <summary>
/// Holds one channel row, an Int32, a string and an Int32 read in order, keyed by m_id.
/// </summary>
public class ChannelDef
{
	public int m_id;
	public string m_1sdkChannel;
	public int m_mfChannel;

	public ChannelDef()
	{
	}
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_1sdkChannel = reader.ReadString();
		m_mfChannel = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}
}
