/*
 * Builds a lookup of NPC entries keyed by id from one XML section node, which XmlConfigMap hands
 * to Load. Load reads each child element's id and position children, and Get then looks entries
 * up. Data exposes the same dictionary, so callers see the result of later reloads.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class NpcXmlConfig : IXmlCofig
{
    /// <summary>
    /// NPC entries by id. The dictionary is cleared at the start of every Load, so a reload
    /// replaces the old entries rather than merging with them.
    /// </summary>
    Dictionary<int, NpcInfo> m_data;

    public NpcXmlConfig()
    {
        m_data = new Dictionary<int, NpcInfo>();
    }

    #region

    public Dictionary<int, NpcInfo> Data { get { return m_data; } }

    public void Load(XmlNode node)
    {
        m_data.Clear();
        // With any other node name, the dictionary stays empty after the Clear above.
        if ((node.Name.Equals("npcdef") == true))
        {
            XmlNodeList list = node.ChildNodes;
            for (int i = 0; (i < list.Count); i = (i + 1))
            {
                NpcInfo info = new NpcInfo();
                foreach (XmlNode item in list[i].ChildNodes)
                {
                    // A value that int.TryParse rejects sets id to 0, so all such entries share
                    // key 0 and only the first of them is kept.
                    if ((item.Name == "id") && (item.Attributes["value"] != null) && !string.IsNullOrEmpty(item.Attributes["value"].Value))
                    {
                        int.TryParse(item.Attributes["value"].Value, out info.id);
                    }
                    else if (item.Name == "position")
                    {
                        Vector3 temp = Vector3.zero;
                        XmlNodeList pos = item.ChildNodes;
                        for (int j = 0; (j < pos.Count); j++)
                        {
                            // XML y feeds Vector3.z and XML z feeds Vector3.y, so x=3, y=4, z=1
                            // gives (3, 1, 4) after scaling by Rate. An axis that is absent stays
                            // 0.
                            if (pos[j].Name == "x" && (pos[j].Attributes["value"] != null) && !string.IsNullOrEmpty(pos[j].Attributes["value"].Value))
                            {
                                float.TryParse(pos[j].Attributes["value"].Value, out temp.x);
                                temp.x = temp.x * XmlConfigMap.Rate;
                            }
                            else if (pos[j].Name == "y" && (pos[j].Attributes["value"] != null) && !string.IsNullOrEmpty(pos[j].Attributes["value"].Value))
                            {
                                float.TryParse(pos[j].Attributes["value"].Value, out temp.z);
                                temp.z = temp.z * XmlConfigMap.Rate;
                            }
                            else if (pos[j].Name == "z" && (pos[j].Attributes["value"] != null) && !string.IsNullOrEmpty(pos[j].Attributes["value"].Value))
                            {
                                float.TryParse(pos[j].Attributes["value"].Value, out temp.y);
                                temp.y = temp.y * XmlConfigMap.Rate;
                            }
                        }

                        info.position = temp;
                    }
                }

                // The first entry for an id wins; any later entry with that id is only logged.
                if (!m_data.ContainsKey(info.id))
                {
                    m_data.Add(info.id, info);
                }
                else
                {
                    UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.ClientGame, string.Format("NPC id{0}已存在", info.id), true);
                }
            }
        }


    }

    #endregion

    public NpcInfo Get(int id)
    {
        // Returns null for an unknown id rather than throwing.
        return ((m_data.ContainsKey(id) == false) ? null : m_data[id]);
    }
}
