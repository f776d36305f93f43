/*
 * Represents a single record row. Init activates it and sets its text, UnInit hides it, and an
 * editor context-menu action fits the row's BoxCollider to its widgets so the whole row responds
 * to drag-scrolling.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(UIDragScrollView))]
public class TurntableRecordItem : MonoBehaviour {
    [SerializeField]
    private UILabel m_content;
    [SerializeField]
    private UISprite m_line;
    [SerializeField]
    private BoxCollider m_collider;
    [SerializeField]
    private float m_offsetY = 4;

    public BoxCollider collider
    {
        get {
            return m_collider;
        }
    }

    public void Init(string content, bool isShowLine = true)
    {
        gameObject.SetActive(true);
        m_content.text = content;
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Measures the child widgets' bounds relative to this transform and scales them by the local
    /// scale before copying the centre and size to the collider. When m_collider is null, nothing
    /// is changed.
    /// </summary>
    [ContextMenu("Execute")]
    protected void Collider()
    {       
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, false);
        bounds.min = Vector3.Scale(bounds.min, transform.localScale);
        bounds.max = Vector3.Scale(bounds.max, transform.localScale);

        if (m_collider != null)
        {
            m_collider.center = bounds.center;
            m_collider.size = bounds.size;
        }
    }
}
