using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drop-down / pop-up list of text entries. AddItem collects the entries, Show lays out one row per
/// entry (cloned from the row template) and shows the list, Close hides it. Clicking a row selects
/// it: its action gets the row's text and the list closes. A click anywhere outside the list, other
/// than on an object added with AddIgnore (e.g. the button that opens it), closes it too.
/// </summary>
public class Menu : MonoBehaviour
{
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UIButton m_item;

    private List<string> m_texts = new List<string>();
    private List<Action<string>> m_actions = new List<Action<string>>();
    private List<UIButton> m_rows = new List<UIButton>();
    private List<GameObject> m_ignore = new List<GameObject>();
    private int m_hover = -1;

    public void Clear()
    {
        m_texts.Clear();
        m_actions.Clear();
        m_hover = -1;
    }

    public void AddItem(string text, Action<string> action)
    {
        m_texts.Add(text);
        m_actions.Add(action);
    }

    /// <summary>
    /// Builds the rows and shows the list; immediate lays the grid out at once instead of on its
    /// next update.
    /// </summary>
    public void Show(bool immediate = false)
    {
        gameObject.SetActive(true);
        if (m_item != null)
        {
            m_item.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_texts.Count; i++)
        {
            if (i >= m_rows.Count)
            {
                GameObject go = NGUITools.AddChild(m_grid.gameObject, m_item.gameObject);
                int index = i;
                UIEventListener.Get(go).onClick = delegate (GameObject sender)
                {
                    Select(index);
                    Close();
                };
                m_rows.Add(go.GetComponent<UIButton>());
            }
            m_rows[i].gameObject.SetActive(true);
            m_rows[i].GetComponentInChildren<UILabel>().text = m_texts[i];
            m_rows[i].SetState(i == m_hover ? UIButtonColor.State.Hover : UIButtonColor.State.Normal, true);
        }
        for (int i = m_texts.Count; i < m_rows.Count; i++)
        {
            m_rows[i].gameObject.SetActive(false);
        }
        if (immediate)
        {
            m_grid.Reposition();
        }
        else
        {
            m_grid.repositionNow = true;
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void ClearIgnore()
    {
        m_ignore.Clear();
    }

    public void AddIgnore(GameObject go)
    {
        m_ignore.Add(go);
    }

    /// <summary>
    /// Selects the entry at index: it is highlighted and its action runs with its text. An index
    /// out of range (e.g. -1 for an empty list) does nothing.
    /// </summary>
    public void Select(int index)
    {
        if (index < 0 || index >= m_texts.Count)
        {
            return;
        }
        SelectHover(index);
        if (m_actions[index] != null)
        {
            m_actions[index](m_texts[index]);
        }
    }

    /// <summary>
    /// Selects the first entry with this text; an unknown text does nothing.
    /// </summary>
    public void Select(string text)
    {
        Select(m_texts.IndexOf(text));
    }

    /// <summary>
    /// Highlights the row at index without running its action.
    /// </summary>
    public void SelectHover(int index)
    {
        m_hover = index;
        for (int i = 0; i < m_rows.Count && i < m_texts.Count; i++)
        {
            m_rows[i].SetState(i == index ? UIButtonColor.State.Hover : UIButtonColor.State.Normal, true);
        }
    }

    /// <summary>
    /// Places the list at a world position, e.g. that of the row it belongs to.
    /// </summary>
    public void SetPosition(Vector3 position)
    {
        transform.position = position;
    }

    private void Update()
    {
        if (Input.GetMouseButtonUp(0) && !IsInside(UICamera.selectedObject))
        {
            Close();
        }
    }

    /// <summary>
    /// True when go is this list, one of the ignored objects, or a child of either.
    /// </summary>
    private bool IsInside(GameObject go)
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            if (t == transform)
            {
                return true;
            }
            for (int i = 0; i < m_ignore.Count; i++)
            {
                if (m_ignore[i] != null && t == m_ignore[i].transform)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
