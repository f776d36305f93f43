/*
 * Loads a text resource from Unity's Resources folder at the given path plus m_path, hands its
 * text to the subclass's Load(string), then unloads the asset.
 */
using System.IO;

using UnityEngine;

public abstract class XmlResourceBinaryFile : ResourceBinaryFile
{
    protected abstract void Load(string xmlText);

    protected XmlResourceBinaryFile()
    {
    }

    #region

    public override void LoadFile(string path)
    {
        string m_URL = path + m_path;
        TextAsset asset = Resources.Load<TextAsset>(m_URL);
        // A missing asset does nothing, so data loaded earlier stays in place.
        if (asset != null)
        {
            Load(asset.text);
            Resources.UnloadAsset(asset);
        }

    }

    public override void SaveFile()
    {
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
    }

    #endregion
}
