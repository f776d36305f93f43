/*
 * Reads safe areas from one XML section, each as a list of ground points, and reduces each list to
 * an axis-aligned Rect on the x/z plane. Load makes one SafeAreaInfo per child of the section and
 * appends a point for each position child. It then calls CalculateRect so m_rect is filled before
 * the entry is stored, and data returns the entries in file order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class SafeAreaInfo
{
    public List<Vector3> safeArea;
    /// <summary>
    /// Set only by CalculateRect; it holds Rect(x, z, width, depth) of the points.
    /// </summary>
    public Rect m_rect;
    public SafeAreaInfo()
    {
        safeArea = new List<Vector3>();
    }

    /// <summary>
    /// The first point sets minX and minY. Each later point whose x or z differs from the current
    /// minimum sets width or height to that distance, measured before the minimum moves. Corners
    /// (0,0), (10,0), (10,5), (0,5) in x/z give width 10, height 5 and Rect(0, 0, 10, 5). The size
    /// comes from the last differing point, not the full spread, and an empty list gives a zero
    /// Rect.
    /// </summary>
    public Rect CalculateRect()
    {
        float minX = 0.0f;
        float minY = 0.0f;
        float goalWidth = 0.0f;
        float goalHeight = 0.0f;

        int index = 0;
        foreach (var var in safeArea)
        {
            if (index == 0)
            {
                minX = var.x;
                minY = var.z;
            }
            else
            {
                if (var.x != minX)
                {
                    goalWidth = Mathf.Abs(var.x - minX);
                }

                if (var.x < minX)
                {
                    minX = var.x;
                }

                if (var.z != minY)
                {
                    goalHeight = Mathf.Abs(var.z - minY);
                }

                if (var.z < minY)
                {
                    minY = var.z;
                }
            }

            index++;
        }
        m_rect = new Rect(minX, minY, goalWidth, goalHeight);
        return m_rect;
    }
}

public class SafeAreaXmlConfig : IXmlCofig
{
    List<SafeAreaInfo> m_data;

    public SafeAreaXmlConfig()
    {
        m_data = new List<SafeAreaInfo>();
    }

    #region

    public void Load(XmlNode node)
    {
        // Clearing first makes each Load replace the areas read earlier.
        m_data.Clear();
        if (node.Name.Equals("safeareadef"))
        {
            XmlNodeList list = node.ChildNodes;
            for (int i = 0; (i < list.Count); i = (i + 1))
            {
                SafeAreaInfo safeAreaInfor = new SafeAreaInfo();
                foreach (XmlNode item in list[i].ChildNodes)
                {
                    // Only a "position" child adds a corner; comments and other children add none.
                    Vector3 temp = Vector3.zero;
                    if (item.Name == "position")
                    {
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
                        // A position with no valid axes still adds Vector3.zero. As in the other
                        // loaders, XML y lands in z and XML z lands in y.
                        safeAreaInfor.safeArea.Add(temp);
                    }
                }
                // Computed here so every stored entry already has m_rect filled.
                safeAreaInfor.CalculateRect();
                m_data.Add(safeAreaInfor);
            }
        }
    }

    public List<SafeAreaInfo> data
    {
        get
        {
            return m_data;
        }
    }
    #endregion

}
