/*
 * One pooled button of the pop-up list. Clicking it runs the assigned action and then closes the
 * UIButtonList panel.
 */
using UnityEngine;

public class UIButtonListButton : UIButton {

    
    [SerializeField]
    UILabel m_lable;

    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <param name="str"></param>
    /// <param name="action"></param>
    public void SetLable(string str, EventDelegate action)
    {
        m_lable.text = str;
        // Old handlers are cleared first, so a reused button runs only its new action.
        onClick.Clear();
        onClick.Add(action);
        onClick.Add(new EventDelegate(this.Close));
    }

    /// <summary>
    /// 关闭
    /// </summary>
    private void Close()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIButtonList>(PanelShowStyle.Nomal);
    }
}
