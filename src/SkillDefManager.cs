/*
 * Loads each SkillDef from the SkillDef resource into a dictionary keyed by skill id and serves
 * lookups. The static instance property forwards to the generic SingleInstance holder for this
 * manager type.
 */
using System.IO;
using System.Collections.Generic;

public class SkillDefManagerInstance : SingleInstance.SingleInstance<SkillDefManager>
{
}


public class SkillDefManager : ResourceBinaryFile
{
	/// <summary>
	/// Evaluates SingleInstance.SingleInstance&lt;SkillDefManager&gt;.instance on each read. This
	/// class stores no reference of its own.
	/// </summary>
	public static SkillDefManager instance { get { return SingleInstance.SingleInstance<SkillDefManager>.instance; } }
	private Dictionary<int, SkillDef> m_data;
	
	public string m_fileName = "SkillDef";
	public SkillDefManager()
	{
		m_data = new Dictionary<int, SkillDef>();
			m_path = "SkillDef";
	}

	public SkillDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, SkillDef> data
	{
		get
		{
			return m_data;
		}
	}
	protected override void Save(BinaryWriter writer)
	{
	}

	protected override void Load(BinaryReader reader)
	{
            m_data.Clear();
            // Stops only when position equals length, so a record that ends exactly at the stream
            // end finishes the load. A partial record throws from LoadPublicData.
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                SkillDef def = new SkillDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
