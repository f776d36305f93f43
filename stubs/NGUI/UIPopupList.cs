// Stands in for NGUI 3's UIPopupList with the project's local additions (Child, LabelList,
// IsCloseUse, OnItemClick). A click opens the list: a child "Drop-down List" holding one label
// object per item, named by its index; a click on an item makes it the value and calls
// OnItemClick; a new value, set by a click or by code, runs onChange. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    /// <summary>
    /// Whether the list closes by itself when an item is clicked or the popup is left.
    /// </summary>
    public bool IsCloseUse = true;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField]
    private string m_value;
    [System.NonSerialized]
    private GameObject m_child;
    [System.NonSerialized]
    private List<UILabel> m_labels = new List<UILabel>();

    public string value
    {
        get { return m_value; }
        set
        {
            if (m_value != value)
            {
                m_value = value;
                if (m_value != null)
                {
                    EventDelegate.Execute(onChange);
                }
            }
        }
    }

    /// <summary>
    /// The open list; null while closed.
    /// </summary>
    public GameObject Child
    {
        get { return m_child; }
    }

    /// <summary>
    /// The labels of the open list's items, in item order.
    /// </summary>
    public List<UILabel> LabelList
    {
        get { return m_labels; }
    }

    public void AddItem(string text)
    {
        items.Add(text);
    }

    /// <summary>
    /// Opens the list under the popup, unless it is open or there are no items.
    /// </summary>
    public virtual void Show()
    {
        if (m_child != null || items.Count == 0)
        {
            return;
        }
        m_labels.Clear();
        m_child = new GameObject("Drop-down List");
        m_child.layer = gameObject.layer;
        Transform t = m_child.transform;
        t.parent = transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        for (int i = 0; i < items.Count; i++)
        {
            GameObject go = new GameObject(i.ToString());
            go.layer = gameObject.layer;
            go.transform.parent = t;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            UILabel label = go.AddComponent<UILabel>();
            label.text = items[i];
            go.transform.localPosition = new Vector3(0f, -i * label.height, 0f);
            NGUITools.AddWidgetCollider(go);
            UIEventListener listener = UIEventListener.Get(go);
            listener.onPress = OnItemPress;
            listener.onClick = ItemClicked;
            m_labels.Add(label);
        }
    }

    /// <summary>
    /// Closes the list.
    /// </summary>
    public void Close()
    {
        if (m_child != null)
        {
            Object.Destroy(m_child);
            m_child = null;
            m_labels.Clear();
        }
    }

    /// <summary>
    /// A click on the popup opens the list, or closes it when open.
    /// </summary>
    public virtual void OnClick()
    {
        if (m_child == null)
        {
            Show();
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// Pressing an item makes it the value.
    /// </summary>
    public virtual void OnItemPress(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            Select(go);
        }
    }

    /// <summary>
    /// Run after a click on an item has made it the value.
    /// </summary>
    public virtual void OnItemClick(GameObject go)
    {
        if (IsCloseUse)
        {
            Close();
        }
    }

    /// <summary>
    /// Leaving the popup closes the list.
    /// </summary>
    public virtual void OnSelect(bool isSelected)
    {
        if (!isSelected && IsCloseUse)
        {
            Close();
        }
    }

    private void ItemClicked(GameObject go)
    {
        Select(go);
        OnItemClick(go);
    }

    private void Select(GameObject go)
    {
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            value = label.text;
        }
    }
}
