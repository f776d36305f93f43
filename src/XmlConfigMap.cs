/*
 * Parses one map XML document into per-kind section loaders and lets callers fetch them by type.
 * Load walks the children of the root's first child, picks a loader from each node's class
 * attribute, has it parse the node and stores it under its type name. Get<T> looks a loader up by
 * typeof(T).Name, which for these namespace-less classes is the same string as
 * GetType().ToString().
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class XmlConfigMapData : SingleInstance.SingleInstance<XmlConfigMap>
{
    public XmlConfigMapData()
    {
    }
}

public class XmlConfigMap : XmlResourceBinaryFile
{
    /// <summary>
    /// Multiplier applied to every coordinate and radius the section loaders read; 1.0 leaves
    /// values as written.
    /// </summary>
    public const float Rate = 1.0f;
    Dictionary<string, IXmlCofig> m_data;
    public XmlConfigMap()
    {
        m_data = new Dictionary<string, IXmlCofig>();
        // With an empty m_path, LoadFile loads the resource named by its path argument alone.
        m_path = string.Empty;
    }

    #region

    protected override void Load(string text)
    {
        // Cleared before parsing, so a failed parse leaves only the sections stored before the
        // exception.
        m_data.Clear();
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            // Expects the sections as the children of the first child of the root element. Any
            // other layout throws and is only logged by the catch below.
            XmlNodeList list = doc.DocumentElement.ChildNodes[0].ChildNodes;
            for (int i = 0; (i < list.Count); i = i + 1)
            {
                // A node with no attributes at all, such as a comment, has null Attributes, so
                // this lookup throws and the catch ends the loop.
                if ((list[i].Attributes["class"] != null))
                {
                    // MapInfoDef is matched but not stored, and unknown class values are skipped
                    // silently.
                    if ((list[i].Attributes["class"].Value.Equals("MapInfoDef") == true))
                    {
                    }
                    else if ((list[i].Attributes["class"].Value.Equals("NpcDef") == true))
                    {
                        NpcXmlConfig config = new NpcXmlConfig();
                        config.Load(list[i]);
                        // A second section of the same class makes Add throw, which also ends
                        // loading through the catch.
                        m_data.Add(config.GetType().ToString(), config);
                    }
                    else if ((list[i].Attributes["class"].Value.Equals("MonsterDef") == true))
                    {
                        MonsterXmlConfig config = new MonsterXmlConfig();
                        config.Load(list[i]);
                        m_data.Add(config.GetType().ToString(), config);
                    }
                    else if ((list[i].Attributes["class"].Value.Equals("PortalDef") == true))
                    {
                        PortalXmlConfig config = new PortalXmlConfig();
                        config.Load(list[i]);
                        m_data.Add(config.GetType().ToString(), config);
                    }
                    else if ((list[i].Attributes["class"].Value.Equals("SafeAreaDef") == true))
                    {
                        SafeAreaXmlConfig config = new SafeAreaXmlConfig();
                        config.Load(list[i]);
                        m_data.Add(config.GetType().ToString(), config);
                    }
                }
                else
                {
                    UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.ClientGame, list[i].Name, true);
                }
            }
        }
        catch (Exception ex)
        {
            UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.ClientGame, ex.Message, true);
        }
    }

    #endregion

    public T Get<T>() where T : IXmlCofig, new()
    {
        String name = typeof(T).Name;
        IXmlCofig config = null;
        if (m_data.TryGetValue(name, out config))
        {
            return (T)config;
        }
        // Returns null for these reference types when that kind of section was never loaded.
        return default(T);
    }
}
