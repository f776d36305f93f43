/*
 * Loads the Military_rankDef table into an id-keyed dictionary and offers it both through the
 * SingleInstance holder and through the static instance property. Load clears the dictionary
 * first, so a second load replaces rather than adds.
 */
using System.IO;
using System.Collections.Generic;

public class Military_rankDefManagerInstance : SingleInstance.SingleInstance<Military_rankDefManager> { }

public class Military_rankDefManager : ResourceBinaryFile
{
	/// <summary>
	/// Forwards to SingleInstance&lt;Military_rankDefManager&gt;.instance, giving a static shortcut
	/// to that held manager.
	/// </summary>
	public static Military_rankDefManager instance { get { return SingleInstance.SingleInstance<Military_rankDefManager>.instance; } }
	public string m_fileName = "Military_rankDef";
	private Dictionary<int, Military_rankDef> m_data;
	
	public Military_rankDefManager()
	{
		m_data = new Dictionary<int, Military_rankDef>();
		m_path = "Military_rankDef";
	}
	
	public Military_rankDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, Military_rankDef> data { get { return m_data; } }
	
	protected override void Save(BinaryWriter writer)
	{
		
	}
	
	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Military_rankDef temp = new Military_rankDef();
            temp.LoadPublicData(reader);
            // Add throws ArgumentException if two records share an id.
            m_data.Add(temp.GetKey(), temp);
        }
	}
}
