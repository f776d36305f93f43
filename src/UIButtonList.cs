/*
 * Pop-up button-list panel. It stores labels and callbacks passed in before its mesh controller is
 * ready and applies them once MeshSetOver runs.
 */
using UnityEngine;

public class UIButtonList : UIPanelBase<UIButtonListControl, UIDataInfoBase> {

    string[] m_buttonNames;
    EventDelegate.Callback[] m_callBacks;

    void Start()
    {
        name = "UIButtonList";
        InitResource("UIButtonList");
    }

    protected override void MeshSetOver()
    {
        base.MeshSetOver();
        SetButtons(m_buttonNames, m_callBacks);
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        // Re-attaches the panel to the root's center anchor before hiding.
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(this.gameObject, UIAnchorEnum.Center);
        base.Hide();
    }

    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <param name="buttonNames"></param>
    /// <param name="callBacks"></param>
    public void SetButtons(string[] buttonNames, EventDelegate.Callback[] callBacks)
    {
        // Before setup finishes, the arrays are only stored. A later call replaces an earlier
        // pair, and MeshSetOver forwards the last pair it finds.
        if (m_setOver)
            m_meshController.SetButtons(buttonNames, callBacks);
        else
        {
            m_buttonNames = buttonNames;
            m_callBacks = callBacks;
        }
    }

    /// <summary>
    /// 设置位置
    /// </summary>
    /// <param name="pos"></param>
    public void SetPos(Vector3 pos)
    {
        m_transform.localPosition = pos;
    }
}
