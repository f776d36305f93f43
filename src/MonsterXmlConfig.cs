/*
 * Turns a monsterdef XML element into a list of MonsterInfo records, one per child of that
 * element, in document order. Load clears the list and checks the root name. It then matches each
 * child's own children by name against id, position, radius or number, reading each one's value
 * attribute. Data returns the same list that Load clears and refills, so a held reference sees
 * each reload in place.
 */
using System.Collections.Generic;

/// <summary>
/// 需要在这里定义每个XML节点数据结构.
/// </summary>
public class MonsterInfo
{
    public int id = 0;
    /// <summary>
    /// Filled from the position child's x, y and z children with y and z crossed: XML x=1, y=2, z=3
    /// gives (1, 3, 2).
    /// </summary>
    public UnityEngine.Vector3 position = UnityEngine.Vector3.zero;
    public float radius = 0;
    public int number = 0;
}

public class MonsterXmlConfig : IXmlCofig 
{
    /// <summary>
    /// 所有数据集合.
    /// </summary>
    private List<MonsterInfo> m_data;
    public MonsterXmlConfig()
    {
        m_data = new List<MonsterInfo>();
    }

    public List<MonsterInfo> Data
    {
        get { return m_data; }
    }

    /// <summary>
    /// 必须实现Load方法读取XML文件.
    /// </summary>
    public void Load( System.Xml.XmlNode node )
    {
        // Clearing first makes a second Load replace the earlier entries instead of appending; a
        // root with any other name leaves the list empty.
        m_data.Clear();

        if (node.Name.Equals("monsterdef")) 
        {
            System.Xml.XmlNodeList nodes = node.ChildNodes;
            for (int i = 0; i < nodes.Count; ++i)
            {
                MonsterInfo info = new MonsterInfo();

                System.Xml.XmlNodeList childNodes = nodes[i].ChildNodes;
                for (int arch = 0; arch < childNodes.Count; ++arch)
                {
                    // A child counts only if its value attribute exists and is not empty,
                    // otherwise the field keeps its default; repeated id children overwrite, so
                    // the last one wins.
                    if (childNodes[arch].Name.Equals("id") && childNodes[arch].Attributes["value"] != null && !string.IsNullOrEmpty(childNodes[arch].Attributes["value"].Value))
                    {
                        // On a parse failure TryParse writes 0, so a value such as "abc" yields id
                        // 0.
                        int.TryParse(childNodes[arch].Attributes["value"].Value, out info.id);
                    }
                    else if (childNodes[arch].Name.Equals("position"))
                    {
                        // Axes with no matching child stay 0.
                        UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;

                        foreach (System.Xml.XmlNode t in childNodes[arch].ChildNodes)
                        {
                            if (t.Name == "x" && t.Attributes["value"] != null && !string.IsNullOrEmpty(t.Attributes["value"].Value))
                            {
                                float.TryParse(t.Attributes["value"].Value, out pos.x);
                                pos.x = pos.x * 1.0f;
                            }
                            else if (t.Name == "y" && t.Attributes["value"] != null && !string.IsNullOrEmpty(t.Attributes["value"].Value))
                            {
                                // The XML y is stored in z.
                                float.TryParse(t.Attributes["value"].Value, out pos.z);
                                pos.z = pos.z * 1.0f;
                            }
                            else if (t.Name == "z" && t.Attributes["value"] != null && !string.IsNullOrEmpty(t.Attributes["value"].Value))
                            {
                                // The XML z is stored in y.
                                float.TryParse(t.Attributes["value"].Value, out pos.y);
                                pos.y = pos.y * 1.0f;
                            }
                        }
                        info.position = pos;
                    }
                    else if (childNodes[arch].Name.Equals("radius") && childNodes[arch].Attributes["value"] != null && !string.IsNullOrEmpty(childNodes[arch].Attributes["value"].Value))
                    {
                        float.TryParse(childNodes[arch].Attributes["value"].Value, out info.radius);
                        info.radius = info.radius * 1.0f;
                    }
                    else if (childNodes[arch].Name.Equals("number") && childNodes[arch].Attributes["value"] != null && !string.IsNullOrEmpty(childNodes[arch].Attributes["value"].Value))
                    {
                        int.TryParse(childNodes[arch].Attributes["value"].Value, out info.number);
                    }
                }
                // Added even when no recognised child was found, so such a child still gives an
                // all-default entry.
                m_data.Add(info);
            }
        }
    }
}
