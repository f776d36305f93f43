/*
 * Loads PetDef rows from the stream into a dictionary keyed by id, reading until position equals
 * length, and serves them by id or as the whole live dictionary.
 */
using System.IO;
using System.Collections.Generic;

public class PetDefManagerInstance : SingleInstance.SingleInstance<PetDefManager> { }

public class PetDefManager : ResourceBinaryFile
{
	public static PetDefManager instance { get { return SingleInstance.SingleInstance<PetDefManager>.instance; } }
	public string m_fileName = "PetDef";
	private Dictionary<int, PetDef> m_data;
	
	public PetDefManager()
	{
		m_data = new Dictionary<int, PetDef>();
		m_path = "PetDef";
	}
	
	public PetDef GetDataByID(int id)
	{
		// Unknown ids return null.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, PetDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PetDef temp = new PetDef();
            temp.LoadPublicData(reader);
            // Repeated ids make Add throw and end the load early.
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
