/*
 * Contact form for customer service. The copy button copies entry 1 of Helpers.QQWeChatID to the
 * clipboard, reports CopyQQ to the map server, shows a message and disables itself. The confirm
 * button checks that the QQ field is filled and the phone matches a mobile pattern. It sends
 * BindingQQ only when either cached value differs from the last one sent, and shows the
 * confirmation message in either case. TextOnChange and PhoneNumberOnChange trim each input to its
 * character limit and cache the text in str and pstr, which the confirm path compares.
 */
using UnityEngine;
using System;
using ProtoNetWorkMessage;
using System.Text.RegularExpressions;
using SingleInstance;

public class VIPService : MonoBehaviour 
{
    [SerializeField]
    private GameObject m_copyBtn;
    [SerializeField]
    private GameObject m_sureBtn;
    [SerializeField]
    private UIInput m_input;
    [SerializeField]
    private UILabel m_qqstr;
    [SerializeField]
    private UIInput m_phoneInput;

    /// <summary>
    /// Cached by the change handlers only; these are what SureBtnCallBack compares and sends, not
    /// the inputs read directly.
    /// </summary>
    private string str;
    private string pstr;

    private string qqid = string.Empty;
    private string phoneid = string.Empty;

    void Awake()
    {
        UIEventListener.Get(m_copyBtn).onClick = CopyBtnCallBack;
        UIEventListener.Get(m_sureBtn).onClick = SureBtnCallBack;
    }

    void Start()
    {
        m_input.value = string.Empty;

        string test = SingleInstance<Helpers>.instance.GetLanguageString(901661);

        // The language text marks line breaks with the literal "/n", which becomes a real newline
        // here.
        m_qqstr.text = test.Replace("/n", "\n");
    }

    //复制QQ到剪贴板
    void CopyBtnCallBack(GameObject go)
    {
        CopyQQText();

        c2gs_distinguished_guest data = new c2gs_distinguished_guest();
        data.type = (int)VIPServiceEnum.CopyQQ;

        SingleInstance<MapServer>.instance.Send(data, GameCode.cmd_c2gs_distinguished_guest);

        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage,SingleInstance<Helpers>.instance.GetLanguageString(901701));

        // The pressed button is disabled, so this instance does not send CopyQQ again unless
        // something re-enables it.
        go.GetComponent<UIButton>().isEnabled = false;
    }

    void CopyQQText()
    {
        string str = SingleInstance<Helpers>.instance.QQWeChatID[1];

        ClipboardManagerNet.ClipboardManager.CopyToClipboard(str);
    }

    void SureBtnCallBack(GameObject go)
    {
        // && short-circuits, so an empty QQ shows only its own message and the phone is not
        // checked.
        if(QQNumber()&&PhoneNumberValidity())
        {
            // A change to either field triggers a send, although the message carries only the QQ
            // text.
            if (qqid != str || phoneid!=pstr)
            {
                c2gs_distinguished_guest data = new c2gs_distinguished_guest();
                data.type = (int)VIPServiceEnum.BindingQQ;
                data.qq = str;
                SingleInstance<MapServer>.instance.Send(data, GameCode.cmd_c2gs_distinguished_guest);

                qqid = str;
                phoneid = pstr;
            }
            
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage,SingleInstance<Helpers>.instance.GetLanguageString(901702)); ;
        }
    }

    #region 验证格式是否有效

    /// <summary>
    /// qq验证
    /// </summary>
    /// <returns></returns>
    bool QQNumber()
    {
        if(string.IsNullOrEmpty(m_input.value))
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(901664));
            return false;
        }

        return true;
    }

    /// <summary>
    /// 电话验证
    /// </summary>
    /// <returns></returns>
    bool PhoneNumberValidity()
    {
        // Matches exactly 11 digits starting 13, 14, 15 or 18: "13812345678" passes and
        // "17012345678" fails.
        string RegexStr = @"^(1(3|4|5|8)[0-9])\d{8}$";
        string phone = m_phoneInput.value;
        string test = phone + ",";

        Regex _REX = new Regex(RegexStr);

        // An empty string already fails the pattern.
        if (!_REX.IsMatch(phone) || string.IsNullOrEmpty(phone))
        {
            //手机号码不正确，格式：12345678901。
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(320801));
            return false;
        }

        return true;
    }
    #endregion

    public void TextOnChange()
    {
          // Removes the last character until the symbol-stripped length fits; a limit of 0 turns
          // trimming off. Because NGUI markup is not counted, the raw text may be longer than the
          // limit.
          while (m_input.characterLimit > 0 && NGUIText.StripSymbols(m_input.value).Length > m_input.characterLimit)
         m_input.value = m_input.value.Substring(0, m_input.value.Length - 1);

        str = m_input.value;
    }

    public void PhoneNumberOnChange()
    {
        while (m_phoneInput.characterLimit > 0 && NGUIText.StripSymbols(m_phoneInput.value).Length > m_phoneInput.characterLimit)
            m_phoneInput.value = m_phoneInput.value.Substring(0, m_phoneInput.value.Length - 1);

        pstr = m_phoneInput.value;

    }

    public void ExitBtnCallBack()
    {
        SingleInstance<UIManager>.instance.CloseUI<UIVIPService>(PanelShowStyle.Nomal);
    }

}
