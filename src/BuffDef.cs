/// <summary>
/// Holds one buff row from a binary table, keyed by m_id through GetKey. LoadPublicData fills all
/// twenty fields from the reader in declaration order, mixing Int32 values and length-prefixed
/// strings.
/// </summary>
public class BuffDef
{
	public int m_id;
	public string m_type;
	public string m_name;
	public string m_desc;
	public string m_icon;
	public string m_reject;
	public string m_reject2;
	public int m_effect1;
	public int m_effect2;
	public int m_isDiffForAttack;
	public int m_acc;
	public int m_imme;
	public int m_duration;
	public int m_interval;
	public string m_power;
	public string m_powerPercent;
	public string m_attackPowerPercent;
	public int m_isRemoveDead;
	public int m_limit;
	public int m_probability;

	public BuffDef()
	{
	}
	/// <summary>
	/// The read order is one Int32, six strings, seven Int32, three strings and three Int32.
	/// Reordering or adding a read shifts every following field and every later record in the
	/// stream.
	/// </summary>
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_type = reader.ReadString();
		m_name = reader.ReadString();
		m_desc = reader.ReadString();
		m_icon = reader.ReadString();
		m_reject = reader.ReadString();
		m_reject2 = reader.ReadString();
		m_effect1 = reader.ReadInt32();
		m_effect2 = reader.ReadInt32();
		m_isDiffForAttack = reader.ReadInt32();
		m_acc = reader.ReadInt32();
		m_imme = reader.ReadInt32();
		m_duration = reader.ReadInt32();
		m_interval = reader.ReadInt32();
		m_power = reader.ReadString();
		m_powerPercent = reader.ReadString();
		m_attackPowerPercent = reader.ReadString();
		m_isRemoveDead = reader.ReadInt32();
		m_limit = reader.ReadInt32();
		m_probability = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}
}
