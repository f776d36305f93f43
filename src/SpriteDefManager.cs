/*
 * Keeps SpriteDef entries from the SpriteDef resource in a dictionary keyed by id and returns them
 * by id or as the whole live table.
 */
using System.IO;
using System.Collections.Generic;

public class SpriteDefManagerInstance : SingleInstance.SingleInstance<SpriteDefManager>
{
}


public class SpriteDefManager : ResourceBinaryFile
{
	/// <summary>
	/// Returns SingleInstance.SingleInstance&lt;SpriteDefManager&gt;.instance rather than a field
	/// of this class.
	/// </summary>
	public static SpriteDefManager instance { get { return SingleInstance.SingleInstance<SpriteDefManager>.instance; } }
	private Dictionary<int, SpriteDef> m_data;
	
	public string m_fileName = "SpriteDef";
	public SpriteDefManager()
	{
		m_data = new Dictionary<int, SpriteDef>();
			m_path = "SpriteDef";
	}

	public SpriteDef GetDataByID(int id)
	{
        // Id 0 or any other id absent from the loaded stream returns null rather than throwing.
        return m_data.ContainsKey(id) ? m_data[id] : null;;
	}

	public Dictionary<int, SpriteDef> data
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
            // Clearing before reading makes a repeated Load replace the table instead of failing
            // on ids already added.
            m_data.Clear();
            while (reader.BaseStream.Length != reader.BaseStream.Position)
            {
                SpriteDef def = new SpriteDef();
                def.LoadPublicData(reader);
                m_data.Add(def.GetKey(), def);
            }
	}
}
