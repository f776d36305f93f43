/*
 * Loads CallBossDef records into a dictionary keyed by m_itemid and looks them up by that value,
 * returning null when it is absent. Load clears earlier rows and reads records until the stream is
 * exhausted. The static instance property returns the shared singleton.
 */
using System.Collections.Generic;
using System.IO;

public class CallBossDefManagerInstance : SingleInstance.SingleInstance<CallBossDefManager> { }

public class CallBossDefManager : ResourceBinaryFile
{
    public static CallBossDefManager instance { get { return SingleInstance.SingleInstance<CallBossDefManager>.instance; } }
    private Dictionary<int, CallBossDef> m_data;
    public string m_fileName = "CallBossDef";

    public CallBossDefManager()
        : base()
    {
        m_data = new Dictionary<int, CallBossDef>();
        m_path = "CallBossDef";
    }

    public CallBossDef GetDataByID(int id)
    {
        if(!m_data.ContainsKey(id))
        {
            return null;
        }
        return m_data[id];
    }

    public Dictionary<int, CallBossDef> data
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
            CallBossDef def = new CallBossDef();
            def.LoadPublicData(reader);
            // Because the key is the item id, the table holds at most one row per item; a second
            // row for the same item makes Add throw.
            m_data.Add(def.GetKey(), def);
        }
    }
}
