/*
 * A type tab that stores its group index in StrongInfoManager when clicked and shares one
 * selection event with every other tab.
 */
using UnityEngine;

public class StrongTypeNode : MonoBehaviour {

    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private ScaleButton m_button;

    private int m_index = 0;

    private void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.Ref_StrongTypeSelete, Release);
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.Ref_StrongTypeSelete, Release);
    }

    public void Set(string name,int index)
    {
        m_index = index;
        m_name.text = name;
    }

    public void Click()
    {
        // The pressed look is set after the event is raised because this tab's own Release also
        // listens to that event and returns it to normal.
        StrongInfoManager.instance.m_seleteIndex = m_index;
        UIEventManager.instance.OnEvent(UIEventEnum.Ref_StrongTypeSelete);
        m_button.ClickState();
    }

    private void Release()
    {
        m_button.NormalState();
    }
}
