using UnityEngine;

/// <summary>
/// 道具格子: one slot that shows a PropData (icon, quality frame, count, binding mark). BagItem and
/// DepotItem derive from it for the hunt and turntable depots.
/// </summary>
public class Prop : MonoBehaviour
{
    [SerializeField]
    protected UISprite m_sprite;    // 图标

    [SerializeField]
    protected UISprite m_quality;   // 品质框

    [SerializeField]
    protected UILabel m_number;     // 数量

    [SerializeField]
    protected GameObject m_binding; // 绑定标记

    protected PropData m_prop;

    /// <summary>
    /// The data shown, null after Reset.
    /// </summary>
    public PropData prop
    {
        get { return m_prop; }
    }

    /// <summary>
    /// The count label, for callers that write their own count text.
    /// </summary>
    public UILabel number
    {
        get { return m_number; }
    }

    /// <summary>
    /// Shows the item and activates the slot; null is the same as Reset.
    /// </summary>
    public virtual void Set(PropData data)
    {
        m_prop = data;
        if (m_prop == null)
        {
            Reset();
            return;
        }
        if (m_prop.def != null)
        {
            m_sprite.spriteName = m_prop.def.m_bagicon;
            m_quality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_prop.def.m_quality);
            m_number.text = m_prop.number.ToString();
            if (m_binding != null)
            {
                m_binding.SetActive(m_prop.binding);
            }
        }
        base.gameObject.SetActive(true);
    }

    public void SetNumber(string text)
    {
        m_number.text = text;
    }

    /// <summary>
    /// Clears the slot and hides it, so a grid lays out only the slots in use.
    /// </summary>
    public void Reset()
    {
        m_prop = null;
        base.gameObject.SetActive(false);
    }

}
