// Stands in for NGUI 3's UIProgressBar: a value from 0 to 1 shown by a foreground widget; a change
// runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public UIWidget foregroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField]
    private float m_value = 1f;

    public float value
    {
        get { return m_value; }
        set
        {
            float v = NGUIMath.Clamp01(value);
            if (m_value != v)
            {
                m_value = v;
                EventDelegate.Execute(onChange);
            }
        }
    }
}
