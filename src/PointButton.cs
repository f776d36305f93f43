/*
 * Mall tab button for tab 3 that highlights itself on click and returns to its normal look
 * whenever any tab raises Mall_SeleteButtonClick.
 */
using UnityEngine;

public class PointButton : MonoBehaviour
{
    public UILabel m_label;
    public UISprite m_bg;
    void Awake()
    {
        UIEventManager.instance.AddEvent<int>(UIEventEnum.Mall_SeleteButtonClick, Reset);
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.Mall_SeleteButtonClick, Reset);
    }

    void Reset(int i)
    {
        m_bg.spriteName = "1button_mingcheng2";
        m_label.color = new Color(0.88627451f, 0.88627451f, 0.88627451f, 1);
        m_bg.MakePixelPerfect();
    }

    /// <summary>
    /// The event is raised before the highlight is applied, because this button's own Reset handler
    /// also runs on it.
    /// </summary>
    public void Click()
    {
        UIEventManager.instance.OnEvent<int>(UIEventEnum.Mall_SeleteButtonClick, 3);
        m_bg.spriteName = "1button_mingcheng1";
        m_label.color = new Color(0.93333333f, 0.78823529f, 0.4f, 1);
        m_bg.MakePixelPerfect();
    }
}
