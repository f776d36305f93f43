/*
 * View for one daily sign-in slot. Init copies the icon, count, quality frame, signed mark and VIP
 * double badge from an SIID. ButtonOnClick opens the item tip, and SignInSuccess shows the signed
 * mark.
 */
using UnityEngine;
public class SignInItem : MonoBehaviour
{
    /// <summary>
    /// 图片
    /// </summary>
    [SerializeField]
    private UISprite m_icon;

    /// <summary>
    /// 数量
    /// </summary>
    [SerializeField]
    private UILabel m_number;

    /// <summary>
    /// 品质
    /// </summary>
    [SerializeField]
    private UISprite m_quality;

    /// <summary>
    /// 已签
    /// </summary>
    [SerializeField]
    private GameObject m_sign;

    /// <summary>
    /// vip 双倍
    /// </summary>
    [SerializeField]
    private GameObject m_vip;

    /// <summary>
    /// vip 双倍 label
    /// </summary>
    [SerializeField]
    private UILabel m_vipLabel;

    //数据
    private SIID m_data = null;

    //数据
    public SIID data
    {
        get { return m_data; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(SIID data)
    {
        m_data = data;
        if (m_data != null)
        {
            // With no reward prop, the icon and count are blanked and quality 0 is used for the
            // frame.
            m_icon.spriteName = (m_data.prop == null) ? string.Empty : m_data.prop.def.m_bagicon;
            m_icon.MakePixelPerfect();
            m_number.text = (m_data.prop == null) ? string.Empty : m_data.prop.number.ToString();
            m_quality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName((m_data.prop == null) ? 0 : m_data.prop.def.m_quality);
            m_sign.SetActive(m_data.state == SignInState_Type.YetSignIn);

            // The VIP badge shows only when the day's def has m_vip_double above 0, and that value
            // is put into text 70132.
            if (m_data.data != null && m_data.data.m_vip_double > 0)
            {
                m_vipLabel.text = string.Format(Helpers.Language(70132), m_data.data.m_vip_double);
                m_vip.SetActive(true);
            }
            else
            {
                m_vip.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    public void ButtonOnClick()
    {
        if (m_data.prop != null)
        {
            // The tip gets a new Item built from the def id of the reward rather than the PropData
            // itself.
            Item item = new Item(m_data.prop.def.m_id);
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, item, false);
        }
    }

    /// <summary>
    /// 签到成功
    /// </summary>
    public void SignInSuccess()
    {
        // Only the view changes; the SIID state is left to SIDM.
        m_sign.SetActive(true);
    }
}
