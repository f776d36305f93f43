// Stands in for NGUI 3's UIButton: a click (the OnClick message) runs the onClick list while the
// button is enabled; the state picks the sprite of the tween target.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string disabledSprite;

    [System.NonSerialized]
    private string m_normalSprite;
    [System.NonSerialized]
    private UISprite m_sprite;
    [System.NonSerialized]
    private bool m_init;

    /// <summary>
    /// Enabled and its collider (if it has one) enabled. Setting it turns the collider on or off
    /// (the component itself when there is no collider) and shows the normal or disabled state.
    /// </summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    /// <summary>
    /// The sprite shown in the normal state; at first the tween target's sprite name.
    /// </summary>
    public string normalSprite
    {
        get
        {
            Init();
            return m_normalSprite;
        }
        set
        {
            Init();
            m_normalSprite = value;
            if (m_state == State.Normal)
            {
                SetSprite(value);
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public override void SetState(State state, bool instant)
    {
        Init();
        base.SetState(state, instant);
        if (state == State.Disabled && !string.IsNullOrEmpty(disabledSprite))
        {
            SetSprite(disabledSprite);
        }
        else
        {
            SetSprite(m_normalSprite);
        }
    }

    protected virtual void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }

    private void Init()
    {
        if (m_init)
        {
            return;
        }
        m_init = true;
        if (tweenTarget == null)
        {
            tweenTarget = gameObject;
        }
        m_sprite = tweenTarget.GetComponent<UISprite>();
        if (m_sprite != null)
        {
            m_normalSprite = m_sprite.spriteName;
        }
    }

    private void SetSprite(string name)
    {
        if (m_sprite != null && !string.IsNullOrEmpty(name))
        {
            m_sprite.spriteName = name;
        }
    }
}
