/*
 * Validates the registration form and sends the request. Each input calls back here on change, and
 * NameChange and PasswordChange set two flags and the checkmarks. Register sends only when both
 * flags are true; otherwise it shows a hint and clears the form. Clear runs on Register_UIOpen, so
 * each time the panel opens the fields and flags start empty.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

public class UIRegisterControl : MonoBehaviour {

    [SerializeField]
    private RegisterInputControl m_name;
    [SerializeField]
    private RegisterInputControl m_password;
    [SerializeField]
    private RegisterInputControl m_checkPassword;

    /// <summary>
    /// True only when the name has at least 6 characters, all letters or digits.
    /// </summary>
    private bool m_bNameIsOK;
    /// <summary>
    /// True only when the password has at least 6 characters and equals the confirmation.
    /// </summary>
    private bool m_bPassword;


    private void Awake()
    {
        m_name.SetCallback(NameChange);
        m_password.SetCallback(PasswordChange);
        // Both password fields share one callback, so a change in either rechecks the pair.
        m_checkPassword.SetCallback(PasswordChange);

        UIEventManager.instance.AddEvent(UIEventEnum.Register_UIOpen, Clear);
    }

    void Clear()
    {
        m_name.Gou(false);
        m_password.Gou(false);
        m_checkPassword.Gou(false);

        // Calls OnEnable directly to empty the inputs while they stay active.
        m_name.OnEnable();
        m_password.OnEnable();
        m_checkPassword.OnEnable();


        m_bNameIsOK = false;
        m_bPassword = false;
    }


    public void Close()
    {
        UIManager.instance.CloseUI<UIRegister>();
    }

    public void Register()
    {
        if (m_bNameIsOK&&
            m_bPassword)
        {
            NetworkHelper.OpenHoldOn();

            ProtoNetWorkMessage.c2ls_register_test m = new ProtoNetWorkMessage.c2ls_register_test();
            m.device_imei = SystemInfo.deviceUniqueIdentifier;
            m.account = m_name.GetInfo();

            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // The password is encoded as UTF-16 little-endian bytes and hashed with MD5. The hash
            // is written as lowercase hex, two characters per byte, giving a 32-character sign.
            byte[] t2 = md5.ComputeHash(Encoding.Unicode.GetBytes(m_password.GetInfo()));
            StringBuilder sb = new StringBuilder();
            foreach (var b in t2)
            {
                sb.Append(b.ToString("x2"));
            }

            m.sign = sb.ToString();
            m.idfa = IOSDevInfo.instance.IDFA;
			GlobalServer.instance.Send(m, ProtoNetWorkMessage.GameCode.CMD_C2LS_Register_Test);

			LoginData.instance.m_registerAccount = m.account;
			LoginData.instance.m_registerPassword = m_password.GetInfo();
        } else
        if (!m_bNameIsOK)
        {
            UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(902391));
            Clear();
        }
        else if(!m_bPassword)
        {
            UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(902392));
            Clear();
        }
    }

    void NameChange()
    {
        string temp = m_name.GetInfo();

        // For example, "abc12" fails on length, "abc_12" fails the pattern, and "abc123" passes.
        if(temp.Length < 6)
        {
            m_name.Gou(false);
            m_bNameIsOK = false;
            return;
        }

        if (IsNumberAndWord(temp))
        {
            m_name.Gou(true);
            m_bNameIsOK = true;
        }
        else
        {
            m_name.Gou(false);
            m_bNameIsOK = false;
        }
      
    }

    void PasswordChange()
    {
        string temp = m_password.GetInfo();
        string temp2 = m_checkPassword.GetInfo();

        bool b = temp == temp2;
        // A password shorter than 6 only clears the flag and leaves both checkmarks as they were.
        if (temp.Length < 6)
        {
            m_bPassword = false;
            return;
        }

        m_password.Gou(b);
        m_checkPassword.Gou(b);
        m_bPassword = b;
    }

    bool IsNumberAndWord(string str)
    {
        // Matches one or more ASCII letters or digits from start to end, so an empty string fails.
        Regex reg = new Regex(@"^([0-9a-zA-Z]+$)", RegexOptions.IgnoreCase);
        return reg.Match(str).Success;
    }
    bool IsPhoneNumber(string number)
    {
        // Needs one or more 1s, then one or more of 3, 5 or 8, then nine digits. With no end
        // anchor, longer strings also match.
        Regex reg = new Regex(@"^[1]+(3|5|8)+\d{9}", RegexOptions.IgnoreCase);
        return reg.Match(number).Success;
    }

    bool IsMail(string mail)
    {
        // Matches only addresses whose domain ends in com or net.
        Regex reg = new Regex(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))(com|net)$", RegexOptions.IgnoreCase);
        return reg.Match(mail).Success;
    }
}
