/*
 * View for one streak reward. Init stores an SSID from SIDM and repaints the item from its state.
 * NotCanSignIn uses the grey template sprites and text 70129 in the m_normal colour, and YetSignIn
 * uses the light templates and text 70131 in the m_receive colour. Only the spriteName values of
 * the template sprites are copied onto the visible parts.
 */
using UnityEngine;

/// <summary>
/// 连续签到的物品
/// </summary>
public class SerialSignInItem : MonoBehaviour
{
    /// <summary>
    /// 不同的背景
    /// </summary>
    [SerializeField]
    private UISprite m_background;

    /// <summary>
    /// 物品ICON
    /// </summary>
    [SerializeField]
    private UISprite m_icon;

    /// <summary>
    /// 左竖条
    /// </summary>
    [SerializeField]
    private UISprite m_left;

    /// <summary>
    /// 上横条
    /// </summary>
    [SerializeField]
    private UISprite m_up;

    /// <summary>
    /// 右竖条
    /// </summary>
    [SerializeField]
    private UISprite m_right;

    /// <summary>
    /// 右下箭头
    /// </summary>
    [SerializeField]
    private UISprite m_next;

    /// <summary>
    /// 连续签到天数 
    /// </summary>
    [SerializeField]
    private UILabel m_sign;

    /// <summary>
    /// 打开状态背景
    /// </summary>
    [SerializeField]
    private UISprite m_open;

    /// <summary>
    /// 关闭状态背景
    /// </summary>
    [SerializeField]
    private UISprite m_close;

    /// <summary>
    /// 灰色背景
    /// </summary>
    [SerializeField]
    private UISprite m_gray;

    /// <summary>
    /// 亮色背景
    /// </summary>
    [SerializeField]
    private UISprite m_light;

    /// <summary>
    /// 右下角灰色背景
    /// </summary>
    [SerializeField]
    private UISprite m_nextGray;

    /// <summary>
    /// 右下角亮色背景
    /// </summary>
    [SerializeField]
    private UISprite m_nextLight;

    /// <summary>
    /// 竖条灰色背景
    /// </summary>
    [SerializeField]
    private UISprite m_tipGray;

    /// <summary>
    /// 竖条亮色背景
    /// </summary>
    [SerializeField]
    private UISprite m_tipLight;

    /// <summary>
    /// 普通文本颜色
    /// </summary>
    [SerializeField]
    private Color m_normal;

    /// <summary>
    /// 领取文本颜色
    /// </summary>
    [SerializeField]
    private Color m_receive;

    //数据
    private SSID m_data = null;


    //数据
    public SSID data
    {
        get { return m_data; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(SSID data)
    {
        // The SSID is stored even when null, so data can be null afterwards.
        m_data = data;
        if (m_data != null)
        {
            // A CanSignIn state and a null SSID fall through both branches, so the item keeps
            // whatever it showed before.
            if (m_data.state == SignInState_Type.NotCanSignIn)
            {
                m_background.spriteName = m_gray.spriteName;
                m_icon.spriteName = m_data.def.m_bagicon;
                // The side bars and the next arrow are null-checked and may stay unassigned, but
                // m_up, m_icon and m_sign are used directly and must be set.
                if (m_left != null)
                {
                    m_left.spriteName = m_tipGray.spriteName;
                }
                m_up.spriteName = m_tipGray.spriteName;
                if (m_right != null)
                {
                    m_right.spriteName = m_tipGray.spriteName;
                }
                if (m_next != null)
                {
                    m_next.spriteName = m_nextGray.spriteName;
                }
                // Text 70129 is formatted with serialDays as its argument.
                m_sign.text = string.Format(Helpers.Language(70129), m_data.serialDays);
                m_sign.color = m_normal;
            }
            else if (m_data.state == SignInState_Type.YetSignIn)
            {
                m_background.spriteName = m_light.spriteName;
                m_icon.spriteName = m_data.def.m_bagicon;
                if (m_left != null)
                {
                    m_left.spriteName = m_tipLight.spriteName;
                }
                m_up.spriteName = m_tipLight.spriteName;
                if (m_right != null)
                {
                    m_right.spriteName = m_tipLight.spriteName;
                }
                if (m_next != null)
                {
                    m_next.spriteName = m_nextLight.spriteName;
                }
                // Claimed rewards show text 70131 with no day count.
                m_sign.text = Helpers.Language(70131);
                m_sign.color = m_receive;
            }
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    public void ButtonOnClick()
    {
        if (m_data != null)
        {
            // Opens the goods tip for this reward; the click does nothing until Init has received
            // a non-null SSID.
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_data.prop, false);
        }
    }

    /// <summary>
    /// 连续领取奖品成功
    /// </summary>
    public void SerialSignInSuccess()
    {
        // Repaints from the same SSID, so the claimed look appears only after the state of that
        // SSID has been set to YetSignIn.
        Init(m_data);
    }
}
