using System.Xml;

/// <summary>
/// Each config class fills itself from one XML node that is passed to Load.
/// </summary>
public interface IXmlCofig  
{
    /// <summary>
    /// 动态加载xml文件函数
    /// </summary>
    void Load(XmlNode node);

}
