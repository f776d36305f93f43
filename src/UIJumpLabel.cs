using UnityEngine;

/// <summary>
/// Label that can hop up and down to draw the eye, e.g. for an activity that is open now. SetText
/// with jump true starts the hopping and sets bJump; with false the label rests at its place.
/// </summary>
public class UIJumpLabel : MonoBehaviour
{
    [SerializeField]
    private UILabel m_label;
    [SerializeField]
    private float m_height = 8f;
    [SerializeField]
    private float m_speed = 6f;

    public bool bJump;

    private Vector3 m_origin;
    private bool m_hasOrigin;

    public void SetText(string text, bool jump)
    {
        if (m_label == null)
        {
            m_label = GetComponent<UILabel>();
        }
        if (m_label != null)
        {
            m_label.text = text;
        }
        if (!m_hasOrigin)
        {
            m_origin = transform.localPosition;
            m_hasOrigin = true;
        }
        bJump = jump;
        if (!jump)
        {
            transform.localPosition = m_origin;
        }
    }

    private void Update()
    {
        if (bJump && m_hasOrigin)
        {
            transform.localPosition = m_origin + Vector3.up * Mathf.Abs(Mathf.Sin(Time.time * m_speed)) * m_height;
        }
    }
}
