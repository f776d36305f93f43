/*
 * Relays one call to an inspector-assigned array of NGUI tweeners, so Play, PlayForward or
 * PlayReverse on this component drives every listed tweener in array order. A null array does
 * nothing.
 */
using UnityEngine;

public class UITweenControl : MonoBehaviour
{
    [SerializeField]
    UITweener[] m_list;

    public void Play()
    {
        if (m_list != null)
        {
            for (int i = 0; i < m_list.Length; i++)
            {
                // Each element must be non-null; only the array itself is checked.
                m_list[i].Play();
            }
        }
    }

    public void PlayForward()
    {
        if (m_list != null)
        {
            for (int i = 0; i < m_list.Length; i++)
            {
              m_list[i].PlayForward();
            }
        }
    }

    public void PlayReverse()
    {
        if (m_list != null)
        {
            for (int i = 0; i < m_list.Length; i++)
            {
              m_list[i].PlayReverse();
            }
        }
    }
}
