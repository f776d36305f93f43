/*
 * Reads SpecialunlockDef records from a binary resource into a dictionary keyed by m_id and
 * answers lookups by id.
 */
using System.IO;
using System.Collections.Generic;

public class SpecialunlockDefManagerInstance : SingleInstance.SingleInstance<SpecialunlockDefManager>
{
}


public class SpecialunlockDefManager : ResourceBinaryFile
{
	/// <summary>
	/// Forwards to SingleInstance.SingleInstance&lt;SpecialunlockDefManager&gt;.instance each time
	/// it is read.
	/// </summary>
	public static SpecialunlockDefManager instance { get { return SingleInstance.SingleInstance<SpecialunlockDefManager>.instance; } }
	private Dictionary<int, SpecialunlockDef> m_data;
	
	public string m_fileName = "SpecialunlockDef";
	public SpecialunlockDefManager()
	{
		m_data = new Dictionary<int, SpecialunlockDef>();
			m_path = "SpecialunlockDef";
	}

	public SpecialunlockDef GetDataByID(int id)
	{
        // Yields null for any id not present after Load, so the caller decides how a missing entry
        // is handled.
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, SpecialunlockDef> data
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
            // Each pass consumes one whole record. A stream whose last record is cut short throws
            // EndOfStreamException and leaves earlier records in m_data.
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                SpecialunlockDef def = new SpecialunlockDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
