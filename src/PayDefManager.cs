/*
 * Keeps PayDef rows in an id-keyed dictionary loaded from the PayDef resource; GetDataByID, data
 * and the static instance property all reach the same dictionary.
 */
using System.IO;
using System.Collections.Generic;

public class PayDefManagerInstance : SingleInstance.SingleInstance<PayDefManager> { }

public class PayDefManager : ResourceBinaryFile
{
	public static PayDefManager instance { get { return SingleInstance.SingleInstance<PayDefManager>.instance; } }
	public string m_fileName = "PayDef";
	private Dictionary<int, PayDef> m_data;
	
	public PayDefManager()
	{
		m_data = new Dictionary<int, PayDef>();
		m_path = "PayDef";
	}
	
	public PayDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, PayDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        // Clears before reading so a reload cannot mix rows from two files.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PayDef temp = new PayDef();
            temp.LoadPublicData(reader);
            // A duplicate m_id throws ArgumentException from Add.
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
