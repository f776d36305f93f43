/*
 * Parses portal entries from one XML section into a dictionary keyed by id. For each child element
 * of the section it fills a PortalInfo from its id, position, radius and bornPosition children.
 * Every distance is scaled by XmlConfigMap.Rate, and XML y is stored in Vector3.z while XML z is
 * stored in Vector3.y. Get then returns the entry for an id, or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Plain data for one portal. The constructor zeroes every field, so a missing child element leaves
/// 0 or Vector3.zero.
/// </summary>
public class PortalInfo
{
    public int id;
    public Vector3 position;
    public float radius;
    public Vector3 bornPosition;

    public PortalInfo()
    {
        id = 0;
        position = Vector3.zero;
        radius = 0;
        bornPosition = Vector3.zero;
    }
}

public class PortalXmlConfig : IXmlCofig
{
    /// <summary>
    /// Public and filled directly by Load. Load neither clears it nor checks the section's node
    /// name, so calling Load twice on one instance keeps the old entries and logs every repeated
    /// id.
    /// </summary>
    public Dictionary<int, PortalInfo> m_data;

    public PortalXmlConfig()
    {
        m_data = new Dictionary<int, PortalInfo>();
    }

    #region

    public void Load(XmlNode node)
    {
        XmlNodeList list = node.ChildNodes;
        for (int i = 0; (i < list.Count); i = (i + 1))
        {
            // A fresh entry is made for each child node; if that child has no id element, the
            // entry keeps id 0.
            PortalInfo info = new PortalInfo();
            foreach (XmlNode item in list[i].ChildNodes)
            {
                if ((item.Name == "id") && (item.Attributes["value"] != null) && (string.IsNullOrEmpty(item.Attributes["value"].Value) == false))
                {
                    // A failed parse also writes 0 into id.
                    int.TryParse(item.Attributes["value"].Value, out info.id);
                }
                else if (item.Name == "position")
                {
                    Vector3 temp = Vector3.zero;
                    XmlNodeList pos = item.ChildNodes;
                    for (int j = 0; (j < pos.Count); j++)
                    {
                        if ((pos[j].Name == "x") && (pos[j].Attributes["value"] != null) && (string.IsNullOrEmpty(pos[j].Attributes["value"].Value) == false))
                        {
                            float.TryParse(pos[j].Attributes["value"].Value, out temp.x);
                            temp.x = temp.x * XmlConfigMap.Rate;
                        }
                        else if ((pos[j].Name == "y") && (pos[j].Attributes["value"] != null) && (string.IsNullOrEmpty(pos[j].Attributes["value"].Value) == false))
                        {
                            // XML y goes to Vector3.z and XML z goes to Vector3.y, so x=2, y=5,
                            // z=0 gives the position (2, 0, 5).
                            float.TryParse(pos[j].Attributes["value"].Value, out temp.z);
                            temp.z = temp.z * XmlConfigMap.Rate;
                        }
                        else if ((pos[j].Name == "z") && (pos[j].Attributes["value"] != null) && (string.IsNullOrEmpty(pos[j].Attributes["value"].Value) == false))
                        {
                            float.TryParse(pos[j].Attributes["value"].Value, out temp.y);
                            temp.y = temp.y * XmlConfigMap.Rate;
                        }
                    }

                    info.position = temp;
                }
                else if ((item.Name.Equals("radius") == true) && (item.Attributes["value"] != null) && (string.IsNullOrEmpty(item.Attributes["value"].Value) == false))
                {
                    // The radius is scaled like the coordinates, so with Rate 1.0 a radius of 2.5
                    // stays 2.5. An unparsable value gives 0.
                    float.TryParse(item.Attributes["value"].Value, out info.radius);
                    info.radius = info.radius * XmlConfigMap.Rate;
                }
                else if (item.Name == "bornPosition")
                {
                    // Parsed exactly like position, with the same y/z swap, but stored into
                    // bornPosition.
                    Vector3 temp = Vector3.zero;
                    XmlNodeList pos = item.ChildNodes;
                    for (int j = 0; (j < pos.Count); j++)
                    {
                        if ((pos[j].Name == "x") && (pos[j].Attributes["value"] != null) && (string.IsNullOrEmpty(pos[j].Attributes["value"].Value) == false))
                        {
                            float.TryParse(pos[j].Attributes["value"].Value, out temp.x);
                            temp.x = temp.x * XmlConfigMap.Rate;
                        }
                        else if ((pos[j].Name == "y") && (pos[j].Attributes["value"] != null) && (string.IsNullOrEmpty(pos[j].Attributes["value"].Value) == false))
                        {
                            float.TryParse(pos[j].Attributes["value"].Value, out temp.z);
                            temp.z = temp.z * XmlConfigMap.Rate;
                        }
                        else if ((pos[j].Name == "z") && (pos[j].Attributes["value"] != null) && (string.IsNullOrEmpty(pos[j].Attributes["value"].Value) == false))
                        {
                            float.TryParse(pos[j].Attributes["value"].Value, out temp.y);
                            temp.y = temp.y * XmlConfigMap.Rate;
                        }
                    }

                    info.bornPosition = temp;
                }
            }

            // Keeps the first entry for each id and logs any later ones.
            if (!m_data.ContainsKey(info.id))
            {
                m_data.Add(info.id, info);
            }
            else
            {
                UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.ClientGame, string.Format("传送门id{0}已存在", info.id), true);
            }
        }
    }

    #endregion

    public PortalInfo Get(int id)
    {
        // Returns null for an unknown id.
        return ((m_data.ContainsKey(id) == false) ? null : m_data[id]);
    }
}
