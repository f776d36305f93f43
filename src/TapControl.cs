/*
 * Reports the first touch's Began, Moved and Ended or Canceled phases through the down, drag and
 * up callbacks, passing the touch position.
 */
using UnityEngine;

public class TapControl : Control
{
    public System.Action<Vector3> m_tapDown = null;
    public System.Action<Vector3> m_tapUp = null;
    public System.Action<Vector3> m_tapDrag = null;
    
    private bool m_isTapDown = false;

    private int m_fingerID = 0;
    void Update()
    {
        if (Input.touchCount > 0)
        {
            // Only touch 0 is read; other fingers and the Stationary phase raise nothing.
            Vector3 tapPos = Input.touches[0].position;

            if(Input.touches[0].phase == TouchPhase.Began)
            {
                if (m_tapDown != null)
                {
                    m_tapDown(tapPos);
                }
                m_isTapDown = true;              
            }
            else if(Input.touches[0].phase == TouchPhase.Moved)
            {
                if (m_tapDrag != null)
                {
                    m_tapDrag(tapPos);
                }
            }
            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                if (m_tapUp != null)
                {
                    m_tapUp(tapPos);
                }
                m_isTapDown = false;
            }

        }
    }
}
