// Stands in for NGUI 3's UITexture: a widget that shows a texture; keeps the texture and material.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField]
    private Texture m_texture;
    [SerializeField]
    private Material m_material;

    public Texture mainTexture
    {
        get { return m_texture; }
        set { m_texture = value; }
    }

    public Material material
    {
        get { return m_material; }
        set { m_material = value; }
    }
}
