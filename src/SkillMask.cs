/*
 * Sets the shader on this sprite's atlas material: Custom/Colored Mask plus size ratios when
 * m_IsRang is set, otherwise Unlit/Transparent Colored; it skips a missing sprite.
 */
using UnityEngine;

[ExecuteInEditMode()]

//用于技能按钮
public class SkillMask : MonoBehaviour
{
    float wr;
    float hr;
    float offX;
    float offY;
    UISprite s;
    public bool m_IsRang = true;
    void Start()
    {
        s = GetComponent<UISprite>();
    }

    public void Set()
    {
        s = GetComponent<UISprite>();

        if (s == null || s.GetAtlasSprite() == null)
        { 
            return; 
        }

        
        if (m_IsRang)
        {
            s.atlas.spriteMaterial.shader = Shader.Find("Custom/Colored Mask");
            UISpriteData atlCfg = s.GetAtlasSprite();
            // Padded sprite size over atlas texture size: a 64-px sprite with 2 px padding on each
            // side on a 512 texture gives 68/512, about 0.133.
            wr = (atlCfg.width + atlCfg.paddingLeft + atlCfg.paddingRight) * 1.0f / s.atlas.spriteMaterial.mainTexture.width;
            hr = (atlCfg.height + atlCfg.paddingTop + atlCfg.paddingBottom) * 1.0f / s.atlas.spriteMaterial.mainTexture.height;
            s.atlas.spriteMaterial.SetFloat("_WidthRate", wr);
            s.atlas.spriteMaterial.SetFloat("_HeightRate", hr);
        }
        else
        {
            s.atlas.spriteMaterial.shader = Shader.Find("Unlit/Transparent Colored");
        }
    }

  
}
