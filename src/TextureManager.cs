/*
 * Lazily created, lock-guarded singleton that maps sprite names to the UIAtlas containing them.
 * When created with init true, it loads each atlas in DEFAULT_PATHS from Resources and records
 * every sprite name. ChangeSpriteByName then points a UISprite at the cached atlas for a given
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextureManager
{
    /// <summary>
    /// Folders under Resources/GUI_Atlas, searched in this order; earlier atlases win sprite-name
    /// clashes.
    /// </summary>
    string[] DEFAULT_PATHS = { "GUI_GM", "GUI_Head", "MainUI","GUI_SKILL"};

    public TextureManager()
    {

    }

    private static TextureManager s_instance = null;
    private static System.Object s_lockObj = new System.Object();
    public static TextureManager GetInstance()
    {
        return GetInstance(true);
    }
    /// <summary>
    /// With init false the instance is created without loading atlases, and a later call with init
    /// true does not load them either, because the instance already exists.
    /// </summary>
    public static TextureManager GetInstance(bool init)
    {
        lock (s_lockObj)
        {
            if (s_instance == null)
            {
                s_instance = new TextureManager();
                if (init == true)
                {
                    if (s_instance.LoadAtlas() == false)
                    {
                        s_instance = null;
                        return null;
                    }
                }
            }
        }
        return s_instance;
    }

    /// <summary>
    /// texture manager
    /// </summary>
    public static TextureManager instance
    {
        get
        {
            return GetInstance(true);
        }
    }

    /// <summary>
    /// Clears the shared reference so the next GetInstance builds and loads a new instance.
    /// </summary>
    public void Release()
    {
        s_instance = null;
    }

    /// <summary>
    /// UIAtlas hash info
    /// </summary>
    Dictionary<string, UIAtlas> m_atlas = new System.Collections.Generic.Dictionary<string, UIAtlas>();

    /// <summary>
    /// load in all atlas and the cache the related texture name-atlas pairs in member m_atlas
    /// </summary>
    public bool LoadAtlas()
    {
        UIAtlas cur_atlas = null;
        foreach (string path in DEFAULT_PATHS)
        {
            cur_atlas = Resources.Load("GUI_Atlas/" + path, typeof(UIAtlas)) as UIAtlas;
            // Atlases that fail to load are skipped without error.
            if (cur_atlas != null)
            {
                foreach (UISpriteData sprite in cur_atlas.spriteList)
                {
                    // Only the first atlas seen for a name is kept, e.g. a sprite present in both
                    // GUI_Head and MainUI maps to GUI_Head.
                    if (m_atlas.ContainsKey(sprite.name) == false)
                    {
                        m_atlas.Add(sprite.name, cur_atlas);
                    }
                }
            }
        }
        return true;
    }
    /// <summary>
    /// change by texture name
    /// </summary>
    public bool ChangeSpriteByName(UISprite sprite, string textureName)
    {
        bool is_success = false;

        // Unknown or null names leave the sprite unchanged and return false.
        UIAtlas atlas = FindAtlasByTextureName(ref textureName);
        if (atlas != null)
        {
            sprite.atlas = atlas;
            sprite.spriteName = textureName;
            is_success = true;
        }
        return is_success;
    }

    /// <summary>
    /// find the atlas cache info by texture name
    /// </summary>
    private UIAtlas FindAtlasByTextureName(ref string textureName)
    {
        if (textureName != null && m_atlas.ContainsKey(textureName) == true)
        {
            return m_atlas[textureName];
        }
        else
        {
            Debug.Log("TextureName: " + textureName + " is not exist in XMLConfig, its name is replaced by <Normal_600004>.");
            return null;
        }
    }



}
