// Stands in for NGUI 3's UIInput: an input field's value shown on its label (the default text
// when empty), with onChange and onSubmit lists and the local additions onSelectIsContinue and
// onExit, which run when the field is selected or left.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate bool SelectDelegate(bool isSelected);
    public delegate void ExitDelegate();

    public UILabel label;
    public int characterLimit = 0;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>
    /// Asked first when the field is selected (true) or left (false); false stops the rest.
    /// </summary>
    [System.NonSerialized]
    public SelectDelegate onSelectIsContinue;
    /// <summary>
    /// Run when the field is left.
    /// </summary>
    [System.NonSerialized]
    public ExitDelegate onExit;

    [SerializeField]
    private string m_value = "";
    [System.NonSerialized]
    private string m_defaultText = "";
    [System.NonSerialized]
    private bool m_init = false;

    public string value
    {
        get
        {
            Init();
            return m_value;
        }
        set
        {
            Init();
            if (value == null)
            {
                value = "";
            }
            if (m_value != value)
            {
                m_value = value;
                UpdateLabel();
                EventDelegate.Execute(onChange);
            }
        }
    }

    /// <summary>
    /// Shown while the value is empty; at first the label's text.
    /// </summary>
    public string defaultText
    {
        get
        {
            Init();
            return m_defaultText;
        }
        set
        {
            Init();
            m_defaultText = value;
            UpdateLabel();
        }
    }

    /// <summary>
    /// Runs onSubmit, as the Enter key does.
    /// </summary>
    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }

    private void Start()
    {
        Init();
        UpdateLabel();
    }

    private void OnSelect(bool isSelected)
    {
        if (onSelectIsContinue != null && !onSelectIsContinue(isSelected))
        {
            return;
        }
        if (!isSelected && onExit != null)
        {
            onExit();
        }
    }

    private void Init()
    {
        if (m_init)
        {
            return;
        }
        m_init = true;
        if (label != null)
        {
            m_defaultText = label.text;
        }
    }

    private void UpdateLabel()
    {
        if (label != null)
        {
            label.text = string.IsNullOrEmpty(m_value) ? m_defaultText : m_value;
        }
    }
}
