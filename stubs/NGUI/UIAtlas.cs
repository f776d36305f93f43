// Stands in for NGUI 3's UIAtlas: the list of sprites of an atlas and its material.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [SerializeField]
    private Material m_material;
    [SerializeField]
    private List<UISpriteData> m_sprites = new List<UISpriteData>();

    public Material spriteMaterial
    {
        get { return m_material; }
        set { m_material = value; }
    }

    public List<UISpriteData> spriteList
    {
        get { return m_sprites; }
        set { m_sprites = value; }
    }

    /// <summary>
    /// This stub has no replacement atlas; NGUI's GetSprite would forward to one.
    /// </summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        for (int i = 0; i < m_sprites.Count; i++)
        {
            if (m_sprites[i] != null && m_sprites[i].name == name)
            {
                return m_sprites[i];
            }
        }
        return null;
    }
}
