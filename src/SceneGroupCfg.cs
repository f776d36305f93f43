/*
 * Parses scene XML into a table from map id text to scene name and serves lookups through one
 * shared instance. Load reads mapID and sceneName from each element child of the root; Get turns
 * the integer id into text before looking it up.
 */
using System.Collections.Generic;

public class LoadSceneGroup : SingleInstance.SingleInstance<SceneGroup>
{
}

public class SceneGroup : XmlResourceBinaryFile
{
	public static SceneGroup instance { get { return SingleInstance.SingleInstance<SceneGroup>.instance; } }
	private Dictionary<string,string> m_scenes;

	public SceneGroup()
	{
		m_scenes = new Dictionary<string,string>();
		m_path = "Scenes";
	}
	
    protected override void Load( string text )
	{
		m_scenes.Clear();
        
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        // With no resolver, the parser fetches no external DTDs or entities while loading.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(text);

		System.Xml.XmlNodeList xnLst = xmlDoc.ChildNodes;
		if( xnLst != null && xnLst.Count > 0 )
		{
			// Only the children of the root element are read.
			System.Xml.XmlNodeList subList = xmlDoc.DocumentElement.ChildNodes;

			// Kept across iterations, so an element lacking an attribute reuses the previous
			// element's value.
			string mapID = string.Empty;
			string sceneName = string.Empty;

			// Children that are not elements, such as comments or text, are skipped.
			foreach(System.Xml.XmlNode child in subList)
			{
				System.Xml.XmlElement node = child as System.Xml.XmlElement;
				if( node == null )
					continue;

				if( !string.IsNullOrEmpty(node.GetAttribute("mapID"))  )
				{
					mapID = node.Attributes["mapID"].InnerText;
				}
				
				if( !string.IsNullOrEmpty(node.GetAttribute("sceneName")) )
				{
					sceneName = node.Attributes["sceneName"].InnerText;
				}

				// Dictionary.Add throws on a repeated mapID, e.g. when two elements share mapID 5
				// or the second one omits mapID.
				m_scenes.Add(mapID,sceneName);
			}
		}
	}

	/// <summary>
	/// Returns an empty string for an unknown id, e.g. Get(7) when no element had mapID "7".
	/// </summary>
	public string Get( int mapID )
	{
		if( !m_scenes.ContainsKey(mapID.ToString()) )
			return string.Empty;

		return m_scenes[mapID.ToString()];
	}
}
