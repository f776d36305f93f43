/*
 * Maps map IDs to scene names read from an XML file. Load clears the table and adds one entry per
 * child of the document element. GetSceneNameByMapID looks an int ID up by its string form and
 * returns an empty string when it is absent.
 */
using UnityCommon.DebugTools;
using System.Collections.Generic;

using System.Xml;
using System.IO;
using SingleInstance;

public class SceneGroupData : SingleInstance<SceneGroupData>
{
    //解析后放进一个词典中，记录 mapID， sceneName

    private Dictionary<string, string> m_scenes;
    public SceneGroupData()
    {
        m_scenes = new Dictionary<string, string>();
    }
    //读取文件
    public void Load(string path)
    {
        // Cleared first, so a failed or missing file leaves an empty table rather than stale
        // entries.
        m_scenes.Clear();
        if (File.Exists(path))
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched during load.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlNodeList XmlNodeList = xmlDoc.ChildNodes;
            if (XmlNodeList != null && XmlNodeList.Count > 0)
            {
                // Declared outside the loop, so an element missing an attribute reuses the
                // previous element's value. A repeated mapID makes Add throw.
                string mapID = string.Empty;
                string sceneName = string.Empty;
                // Every child must be an element; the foreach cast throws on comment or text
                // nodes.
                foreach (XmlElement item in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (!string.IsNullOrEmpty(item.GetAttribute("mapID")))
                    {
                        mapID = item.Attributes["mapID"].InnerText;
                    }
                    if (!string.IsNullOrEmpty(item.GetAttribute("sceneName")))
                    {
                        sceneName = item.Attributes["sceneName"].InnerText;
                    }
                    m_scenes.Add(mapID, sceneName);
                }
            }
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Error, string.Format("不存在这样的路径 {0}", path));
        }
    }

    public string GetSceneNameByMapID(int mapID)
    {
        // For example, 1001 is looked up as "1001"; unknown IDs give "".
        return m_scenes.ContainsKey(mapID.ToString()) ? m_scenes[mapID.ToString()] : string.Empty;
    }
}
