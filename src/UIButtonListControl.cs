/*
 * Lays out the pop-up button list from a pool of ten buttons created in Awake. SetButtons labels,
 * positions and shows one button per name-callback pair, and it sizes both backgrounds and a click
 * collider to match. Any left mouse press outside that collider closes the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIButtonListControl : UIPanelControl
{

    const int m_width = 75;
    [SerializeField]
    UIButtonListBackGround m_backGround, m_back;
    [SerializeField]
    UIButtonListButton m_button;
    [SerializeField]
    BoxCollider m_collider;
    List<UIButtonListButton> m_buttons;

    void Awake()
    {
        ///创建缓存按钮池
        m_buttons = new List<UIButtonListButton>();
        m_buttons.Add(m_button);
        // The template plus nine clones make ten buttons. The clones start hidden, and the
        // template keeps its own state.
        for (int i = 0; i < 9; ++i)
        {
            GameObject obj = Object.Instantiate(m_button.gameObject) as GameObject;
            UIButtonListButton item = obj.GetComponent<UIButtonListButton>();
            item.gameObject.transform.parent = transform;
            item.transform.localPosition = m_button.transform.localPosition;
            item.transform.localScale = m_button.transform.localScale;
            m_buttons.Add(item);
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <param name="buttonNames"></param>
    /// <param name="callBacks"></param>
    public void SetButtons(string[] buttonNames, EventDelegate.Callback[] callBacks)
    {
        if (buttonNames == null || callBacks == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // Uses the shorter of the two arrays, so unmatched names or callbacks are ignored.
        int buttonCount = buttonNames.Length <= callBacks.Length ? buttonNames.Length : callBacks.Length;

        // Each button takes 75 units, plus 10 units of padding overall. For 3 buttons the height
        // is 235, buttons 1 and 2 sit at y = -75 and -150, and button 0 stays at the template's
        // position.
        m_backGround.SetHeight(buttonCount * m_width + 10);
        m_back.SetHeight(buttonCount * m_width + 10);

        for (int i = 0, imax = m_buttons.Count; i < imax; ++i)
        {
            if (i < buttonCount)
            {
                EventDelegate call = null;
                if (callBacks != null)
                    call = new EventDelegate(callBacks[i]);
                m_buttons[i].SetLable(buttonNames[i], call);
                if (i != 0)
                {
                    m_buttons[i].transform.localPosition = new Vector3(m_button.transform.localPosition.x, -m_width * i);
                    m_buttons[i].gameObject.SetActive(true);
                }
            }
            else
                m_buttons[i].gameObject.SetActive(false);
        }

        m_collider.size = new Vector3(m_collider.size.x, buttonCount * m_width + 10, 0);
        // The collider centre is placed half its height below its origin, so the box spans
        // downward over the stacked buttons.
        m_collider.center = new Vector3(m_collider.center.x, -m_collider.size.y / 2);

    }

    public void FixedUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 pos = Input.mousePosition;
            Ray ray = UICamera.mainCamera.ScreenPointToRay(pos);
            RaycastHit hit;
            // A left press whose ray misses the list's collider within 100 units closes the panel.
            if (!m_collider.Raycast(ray, out hit, 100))
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIButtonList>(PanelShowStyle.Nomal);
        }
    }
}
