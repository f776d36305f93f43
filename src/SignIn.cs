/*
 * Body of the sign-in panel. On SignIn_Init it fills each day slot with SIDM.Get(i+1) and each
 * streak slot with SIDM.GetSerial(i), writes the signed-day count, and shows either the sign-in
 * button or the signed mark for today. Clicking sends c2gs_get_sign_in_award with today's order,
 * and the SignIn_Result and SerialSignIn_Result events then update the slots.
 */
using UnityEngine;
using ProtoNetWorkMessage;
public class SignIn : MonoBehaviour
{
    [SerializeField]
    private UIButton m_button;
    [SerializeField]
    private UILabel m_monthSignInLabel;
    [SerializeField]
    private UILabel m_monthSignInDayLabel;
    [SerializeField]
    private UILabel m_day;
    [SerializeField]
    private UILabel m_signInLabel;
    /// <summary>
    /// 签到物品
    /// </summary>
    [SerializeField]
    private SignInItem[] m_items = null;

    /// <summary>
    /// 连续签到物品
    /// </summary>
    [SerializeField]
    private SerialSignInItem[] m_serialSignIns = null;

    /// <summary>
    /// 已签到状态
    /// </summary>
    [SerializeField]
    private GameObject m_state;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SignIn_Init, Init);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.SignIn_Result, SignInResult);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SerialSignIn_Result, SerialSignInSuccess);
    }

    private void Start()
    {
        m_monthSignInLabel.text = Helpers.Language(70126);
        m_monthSignInDayLabel.text = Helpers.Language(70128);
        m_signInLabel.text = Helpers.Language(70130);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SignIn_Init, Init);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.SignIn_Result, SignInResult);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SerialSignIn_Result, SerialSignInSuccess);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        SIID data = null;

        for (int i = 0; i < m_items.Length; i++)
        {
            data = SingleInstance.SingleInstance<SIDM>.instance.Get(i + 1);
            m_items[i].Init(data);
        }
        SSID serial = null;

        // Streak slots beyond the end of the SIDM list get a null SSID, which
        // SerialSignInItem.Init ignores.
        for (int i = 0; i < m_serialSignIns.Length; i++)
        {
            serial = SingleInstance.SingleInstance<SIDM>.instance.GetSerial(i);
            m_serialSignIns[i].Init(serial);
        }
        // Text 70127 receives the signed-day count from SIDM and the fixed month length of 28.
        m_day.text = string.Format(Helpers.Language(70127), SingleInstance.SingleInstance<SIDM>.instance.SignInDay(), 28);
        SignInItem item = GetCurrentSignInItem();

        if (item != null)
        {
            // Only CanSignIn and YetSignIn change the button; with NotCanSignIn, or an order
            // outside the slot range, the button and mark keep their previous state.
            if (item.data.state == SignInState_Type.CanSignIn)
            {
                m_button.isEnabled = true;
                m_button.gameObject.SetActive(true);
                m_state.SetActive(false);
            }
            else if (item.data.state == SignInState_Type.YetSignIn)
            {
                m_button.isEnabled = false;
                m_button.gameObject.SetActive(false);
                m_state.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 签到领奖
    /// </summary>
    public void SignInOnClick()
    {
        SIID data = SingleInstance.SingleInstance<SIDM>.instance.GetCurrentSIID();
        // The request is sent only if today is open and Helpers.BagIsFull reports room for the
        // reward; otherwise the click does nothing here.
        if (data != null && data.state == SignInState_Type.CanSignIn && !Helpers.BagIsFull(data.prop, true))
        {
            c2gs_get_sign_in_award msg = new c2gs_get_sign_in_award();
            msg.order = SingleInstance.SingleInstance<SIDM>.instance.order;
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_get_sign_in_award);
            // The button stays disabled until SignIn_Result arrives, so one click sends at most
            // one request.
            m_button.isEnabled = false;
        }
    }

    /// <summary>
    /// 签到成功
    /// </summary>
    private void SignInResult(bool isSuccess)
    {
        if (isSuccess)
        {
            SignInItem item = GetCurrentSignInItem();
            if (item != null)
            {
                // SignInItem.SignInSuccess only shows the signed mark. The count below comes from
                // SIDM, so it includes today only if the SIDM entry is already YetSignIn.
                item.SignInSuccess();
            }
            m_day.text = string.Format(Helpers.Language(70127), SingleInstance.SingleInstance<SIDM>.instance.SignInDay(), 28);
            m_button.gameObject.SetActive(false);
            m_state.SetActive(true);
        }
        else
        {
            // On failure the button is enabled again so the player can retry.
            m_button.isEnabled = true;
        }
    }

    /// <summary>
    /// 连续签到了
    /// </summary>
    private void SerialSignInSuccess(int serialDays)
    {
        for (int i = 0; i < m_serialSignIns.Length; i++)
        {
            // The slot is matched by serialDays, not by position; the first match is refreshed and
            // the loop stops.
            if (m_serialSignIns[i].data.serialDays == serialDays)
            {
                m_serialSignIns[i].SerialSignInSuccess();
                break;
            }
        }
    }

    /// <summary>
    /// 退出签到界面
    /// </summary>
    public void ExitOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISignIn>(PanelShowStyle.Nomal);
    }

    /// <summary>
    /// 获取当前签到物品
    /// </summary>
    /// <returns></returns>
    private SignInItem GetCurrentSignInItem()
    {
        int order = SingleInstance.SingleInstance<SIDM>.instance.order;

        // order is 1-based, so order 1 maps to m_items[0], and values outside the slot range give
        // null.
        return (order >= 1 && order <= m_items.Length ? m_items[order - 1] : null);
    }
}
