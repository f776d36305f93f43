/*
 * Loads Task_kdDef records from a binary resource into a dictionary keyed by m_id, reading the
 * records back to back until the stream ends.
 */
using System.Collections.Generic;

public class Task_kdDef
{
    public int m_id;
    public int m_name;
    public int m_button;
    public int m_openType;
    public string m_scene_info;
    public string m_command;
    public int m_activityID;
    public string m_ui_path_name;
    /// <summary>
    /// Eight fields, five ints and three length-prefixed strings, are read in this exact order; the
    /// file layout must match it byte for byte.
    /// </summary>
    public void LoadPublicData(System.IO.BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadInt32();
        m_button = reader.ReadInt32();
        m_openType = reader.ReadInt32();
        m_scene_info = reader.ReadString();
        m_command = reader.ReadString();
        m_activityID = reader.ReadInt32();
        m_ui_path_name = reader.ReadString();
    }
    public int GetKey(){ return m_id; }
}

public class Task_kdDefManagerInstance : SingleInstance.SingleInstance<Task_kdDefManager>
{
}

public class Task_kdDefManager : ResourceBinaryFile 
{
    public static Task_kdDefManager instance { get { return SingleInstance.SingleInstance<Task_kdDefManager>.instance; } }
    private Dictionary<int, Task_kdDef> m_data;

    public string m_fileName = "Task_kdDef";

    public Task_kdDefManager()
    {
        m_data = new Dictionary<int, Task_kdDef>();
        m_path = "Task_kdDef";
    }

    /// <summary>
    /// Returns null when the id is absent.
    /// </summary>
    public Task_kdDef GetDataByID(int id)
    {
        if( m_data.ContainsKey(id) == false )
            return null;
        return m_data[id];
    }

    public Dictionary<int, Task_kdDef> data
    {
        get { return m_data; }
    }
    
    protected override void Save(System.IO.BinaryWriter writer)
    {
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        
        // An empty stream leaves the table empty; leftover bytes too short for a record make the
        // reader throw.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Task_kdDef obj = new Task_kdDef();
            obj.LoadPublicData(reader);

            // A repeated id makes Dictionary.Add throw, leaving the records read so far in the
            // table.
            m_data.Add(obj.GetKey(), obj);
        }
    }
}
