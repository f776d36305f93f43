/*
 * Wraps a fashion definition, exposing its type, localized name and description, order and minimum
 * level. Each getter falls back to None, an empty string or 0 when no definition was given.
 */
using UnityEngine;

public class FashionInfo
{
    /// <summary>
    /// The definition's numeric type is cast straight to this enum, so its values must keep this
    /// order: None is 0 and Wing is 4.
    /// </summary>
    public enum FashionType
    {
        None,
        Equipment,      // 装备
        StrongLevel,    // 强化等级
        Medal,          // 称号
        Wing,           // 翅膀
    }

    private FashionDef m_def;

    public FashionInfo(FashionDef def)
    {
        m_def = def;
    }

    public FashionType type {
        get {
            return m_def == null ? FashionType.None : (FashionType)m_def.m_type;
        }
    }

    public string name {
        get {
            // The name and description are stored as language ids and looked up on every read.
            return m_def == null ? string.Empty : Helpers.Language(m_def.m_name);
        }
    }

    public string des {
        get {
            return m_def == null ? string.Empty : Helpers.Language(m_def.m_des);
        }
    }

    public int order {
        get {
            return m_def == null ? 0 : m_def.m_order;
        }
    }

    public int minlevel {
        get {
            return m_def == null ? 0 : m_def.m_minLevel;
        }
    }
}
