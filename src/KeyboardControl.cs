/*
 * Polls registered keys on every fixed step. While a key is held, its press callback runs on each
 * step; on the first step after it is released, its release callback runs once.
 */
using System.Collections.Generic;
using UnityEngine;

public class KeyboardControl : Control
{
    public delegate void KeyFun();

    private class KeyData
    {
        public KeyCode m_code;
        public bool m_isPressing;
        public KeyFun m_press;
        public KeyFun m_realease;
    }

    Dictionary<KeyCode, KeyData> m_allKeyData;
    /// <summary>
    /// A subclass that overrides Awake must call this, or the dictionary stays null and both
    /// FixedUpdate and registration throw.
    /// </summary>
    protected virtual void Awake()
    {
        m_allKeyData = new Dictionary<KeyCode, KeyData>();
    }

    void FixedUpdate()
    {

        // Callbacks must not register new keys here, since that would change the dictionary while
        // it is being enumerated.
        foreach (KeyCode k in m_allKeyData.Keys)
        {
            KeyData kb = m_allKeyData[k];
            if (Input.GetKey(k))
            {
                kb.m_isPressing = true;
                if (kb.m_press != null)
                {
                    kb.m_press();
                }
            }
            else
            {
                if (kb.m_isPressing)
                {
                    if (kb.m_realease != null)
                    {
                        kb.m_realease();
                    }
                    kb.m_isPressing = false;
                }
            }
        }
    }

    public void AddKeyboardEventListen(KeyCode code, KeyFun press, KeyFun release)
    {
        KeyData k = new KeyData();
        
        if (m_allKeyData.ContainsKey(code))
        {
            // Registering a key again only replaces its callbacks; its current pressed state is
            // kept.
            k = m_allKeyData[code];
            k.m_press = press;
            k.m_realease = release;
        }
        else
        {
            k = new KeyData();
            k.m_code = code;
            k.m_isPressing = false;
            k.m_press = press;
            k.m_realease = release;
            m_allKeyData.Add(code, k);
        }
    }


}
