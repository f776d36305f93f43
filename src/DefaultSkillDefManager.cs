/*
 * Loads DefaultSkillDef records into a dictionary keyed by m_id and returns a row by id, or null
 * when the id is absent. Load clears the dictionary, then reads records back to back until the
 * stream position equals its length. The static instance property returns the shared singleton.
 */
using System.Collections.Generic;
using System.IO;

public class DefaultSkillDefManagerInstance : SingleInstance.SingleInstance<DefaultSkillDefManager> { }

public class DefaultSkillDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Returns the same object that Configure.LoadConfigure loads through
    /// SingleInstance&lt;DefaultSkillDefManager&gt;.instance.
    /// </summary>
    public static DefaultSkillDefManager instance { get { return SingleInstance.SingleInstance<DefaultSkillDefManager>.instance; } }
    private Dictionary<int, DefaultSkillDef> m_data;
    public string m_fileName = "DefaultSkillDef";

    public DefaultSkillDefManager()
        : base()
    {
        m_data = new Dictionary<int, DefaultSkillDef>();
        m_path = "DefaultSkillDef";
    }

    public DefaultSkillDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, DefaultSkillDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            DefaultSkillDef def = new DefaultSkillDef();
            def.LoadPublicData(reader);
            // Add throws on an id already present, so ids must be unique within the file.
            m_data.Add(def.GetKey(), def);
        }
    }
}
