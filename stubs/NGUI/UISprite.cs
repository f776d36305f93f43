// Stands in for NGUI 3's UISprite: keeps the atlas, sprite name and fill amount; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField]
    private UIAtlas m_atlas;
    [SerializeField]
    private string m_spriteName = "";
    [SerializeField]
    private float m_fillAmount = 1f;

    public UIAtlas atlas
    {
        get { return m_atlas; }
        set { m_atlas = value; }
    }

    public string spriteName
    {
        get { return m_spriteName; }
        set { m_spriteName = value; }
    }

    public float fillAmount
    {
        get { return m_fillAmount; }
        set { m_fillAmount = NGUIMath.Clamp01(value); }
    }

    /// <summary>
    /// The atlas entry of the current sprite; null without an atlas or when the atlas lacks it.
    /// </summary>
    public UISpriteData GetAtlasSprite()
    {
        return m_atlas != null ? m_atlas.GetSprite(m_spriteName) : null;
    }

    /// <summary>
    /// Takes the size of the sprite in its atlas (padding included); a sprite the atlas lacks keeps
    /// its size.
    /// </summary>
    public override void MakePixelPerfect()
    {
        UISpriteData data = GetAtlasSprite();
        if (data != null)
        {
            SetDimensions(data.width + data.paddingLeft + data.paddingRight, data.height + data.paddingTop + data.paddingBottom);
        }
    }
}
