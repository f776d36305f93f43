/*
 * Drives the login screen: it reads and trims the account and password inputs into LoginData,
 * sends either an account login or a device-based tourist registration to the server, and reacts
 * to login broadcasts. Awake subscribes to the success, register-over and tourist events, and
 * OnDestroy removes the same three handlers. bQuickLogin records which path was sent last, so
 * LoginSuccess stores the typed credentials locally only after an account login. An agreement
 * toggle enables or disables the register, tourist, login and SDK buttons and saves the choice.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;
using System.Text;
using System.Security.Cryptography;
using UnityCommon.DebugTools;

public class Login : MonoBehaviour {

	[SerializeField]
	private UIInput m_account;
	[SerializeField]
	private UIInput m_password;
	[SerializeField]
	private UILabel m_tips;
	[SerializeField]
	private Transform m_register;
	[SerializeField]
	private GameObject m_tourist;
	/// <summary>
	/// Tourist button position captured in Start; TouristShow places both buttons from it.
	/// </summary>
	private Vector3 m_postion;

	[SerializeField]
	private UILabel m_version;

	[SerializeField]
	protected GameObject MineLogin;
	[SerializeField]
	protected GameObject SDKLogin;

	[SerializeField]
	protected GameObject SDK_LoginBtn;

	[SerializeField]
	protected GameObject Google_LoginBtn;
	[SerializeField]
	protected GameObject FaceBook_LoginBtn;

	[SerializeField]
	private UISprite m_gou;
	[SerializeField]
	private UIButton m_loginButton;
	/// <summary>
	/// True after a tourist request, false after an account login; read by LoginSuccess.
	/// </summary>
	private bool bQuickLogin;

	/// <summary>
	/// Static flag that lets Update open the notice panel.
	/// </summary>
	public static bool m_needOpenNotice = false;

	[SerializeField]
	private UISprite m_sprLogo1, m_sprLogo2;

	void Awake()
	{
		UILBE.instance.AddEvent(LoginBroadcast.Login_Success,LoginSuccess);
		UIEventManager.instance.AddEvent(UIEventEnum.RegisterOver,RegisterOver);
		UILBE.instance.AddEvent<bool>(LoginBroadcast.Login_Tourist,TouristShow);

		m_sprLogo1 = MineLogin.transform.FindChild("Logo").GetComponent<UISprite>();
		m_sprLogo2 = SDKLogin.transform.FindChild("Logo").GetComponent<UISprite>();

		m_sprLogo1.gameObject.SetActive(Define.ShowName);
		m_sprLogo2.gameObject.SetActive(Define.ShowName);
		m_gou.gameObject.SetActive (LocallySaveFile.instance.m_bAgreement);
		// Applies the saved agreement choice so button states match it at startup.
		SetAgreement(LocallySaveFile.instance.m_bAgreement);

		m_version.text = Helpers.instance.GetLanguageString (950189) + Define.ClientVersion;
	}

	void Start()
	{
		UIManager.instance.OpenUI<UIMessage> (PanelShowStyle.Nomal);

		SDKLogin.SetActive (false);
		MineLogin.SetActive (true);

		Google_LoginBtn.SetActive (false);
		FaceBook_LoginBtn.SetActive (false);

		// Of the two third-party buttons, only the Google button ends up visible.
		Google_LoginBtn.SetActive (true);

		// Account, password, login, register and tourist controls all start hidden.
		m_account.gameObject.SetActive(false);
		m_password.gameObject.SetActive(false);
		m_loginButton.gameObject.SetActive(false);
		m_register.gameObject.SetActive(false);
		m_tourist.gameObject.SetActive(false);

		m_account.value = LocallySaveFile.instance.account;
		m_password.value = LocallySaveFile.instance.password;
		m_tips.text = Helpers.Language (1030).Replace ("/n", "\n");
		m_postion = m_tourist.transform.localPosition;
		// Must run after m_postion is captured, since TouristShow positions the buttons from it.
		TouristShow(LoginData.instance.tourist);
	}
	void OnDestroy()
	{
		UILBE.instance.RemoveEvent(LoginBroadcast.Login_Success,LoginSuccess);
		UIEventManager.instance.RemoveEvent(UIEventEnum.RegisterOver,RegisterOver);
		UILBE.instance.RemoveEvent<bool>(LoginBroadcast.Login_Tourist,TouristShow);
	}

	void Update()
	{
		if(NoticeDataManager.instance.m_first)
		{
 			if (m_needOpenNotice)
            {
                // Clearing the flag first makes the notice open only once.
                NoticeDataManager.instance.m_first = false;
                UIManager.instance.OpenUI<UINotice>(PanelShowStyle.Nomal);
            }     
		}
	}

	private void TouristShow(bool tourist)
	{
		if (tourist)
		{
			// Mirrors register across x: with m_postion.x = 120 it sits at -120 and tourist at
			// 120.
			m_register.localPosition = new Vector3(m_postion.x * -1, m_postion.y, m_postion.z);
			m_tourist.transform.localPosition = m_postion;
		}
		else
		{
			// Without a tourist button, register is centred at x = 0 and tourist is hidden below.
			m_register.localPosition = new Vector3(0 , m_postion.y, m_postion.z);
		}
		m_tourist.SetActive(tourist);
	}
	
	public void AccountChange()
	{
		AudioPlayHelper.PlaySFX(4001);
		// Drops trailing characters until the length without NGUI symbols fits the limit; a limit
		// of 0 means no limit. E.g. limit 4 and "abcdef" leaves "abcd".
		while(m_account.characterLimit > 0 && NGUIText.StripSymbols(m_account.value).Length > m_account.characterLimit)
		{
			m_account.value = m_account.value.Substring(0,m_account.value.Length - 1);
		}
		LoginData.instance.account = m_account.value;
	}
	
	public void PasswordChange()
	{
		AudioPlayHelper.PlaySFX(4001);
		// Same trimming as AccountChange, applied to the password.
		while(m_password.characterLimit > 0 && NGUIText.StripSymbols(m_password.value).Length > m_password.characterLimit)
		{
			m_password.value = m_password.value.Substring(0,m_password.value.Length - 1);
		}
		LoginData.instance.password = m_password.value;
	}
	
	public void RegisterOnClick()
	{
		UIManager.instance.OpenUI<UIRegister>(PanelShowStyle.Nomal);
		AudioPlayHelper.PlaySFX(4001);
	}
	
	public void TouristOnClick()
	{
		AudioPlayHelper.PlaySFX(4001);
		c2ls_register_test _r = new c2ls_register_test();
		_r.account = SystemInfo.deviceUniqueIdentifier;
		_r.device_imei = SystemInfo.deviceUniqueIdentifier;
		// Keeps the first twelve characters of the device identifier as the tourist password; a
		// shorter identifier makes Remove throw.
		string xx = _r.account.Remove(12);
		LoginData.instance.m_registerPassword = xx;
		MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
		// The sign is the MD5 of the UTF-16 little-endian bytes, written as 32 lowercase hex
		// digits.
		byte[] bytes = provider.ComputeHash(Encoding.Unicode.GetBytes(xx));
		StringBuilder md5str = new StringBuilder();
		foreach (byte b in bytes)
		{
			md5str.Append(b.ToString("x2"));
		}
		_r.sign = md5str.ToString();
		_r.idfa = IOSDevInfo.instance.IDFA;
		_r.type = 1;
		GlobalServer.instance.Send(_r,GameCode.CMD_C2LS_Register_Test);
		bQuickLogin = true;
	}
	
	public void NoticeOnClick()
	{
		UIManager.instance.OpenUI<UINotice>(PanelShowStyle.Nomal);
	}
	
	public void LoginOnClick()
	{
		AudioPlayHelper.PlaySFX(4001);
        // An empty account is reported first; the password hint only appears when the account is
        // filled.
        if (m_account.value.Length == 0)
        {
            UICommonHint hint = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
            hint.SetHint(HintType.OK, Helpers.Language(10117), Helpers.Language(70001), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>();
            });
        }
        else if (m_password.value.Length == 0)
        {
            UICommonHint hint = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
            hint.SetHint(HintType.OK, Helpers.Language(10118), Helpers.Language(70001), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>();
            });
        }
		// Sends only when both fields are non-empty, whichever hint was shown.
		if(m_account.value.Length > 0 && m_password.value.Length > 0)
		{
			c2ls_login_test _l = new c2ls_login_test();
			_l.account = m_account.value;

			_l.platform_id = 100;

			MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
			byte[] bytes = provider.ComputeHash(Encoding.Unicode.GetBytes(m_password.value));
			StringBuilder md5str = new StringBuilder();
			foreach (byte b in bytes)
			{
				md5str.Append(b.ToString("x2"));
			}
			_l.sign = md5str.ToString();
			_l.device_imei = SystemInfo.deviceUniqueIdentifier;
			_l.screen_size = IOSDevInfo.instance.IDFA;
			// int.Parse throws if IssueName is not a number.
			_l.channel_id = int.Parse(Define.IssueName);
			_l.sdk = Define.IssueName;
			GlobalServer.instance.Send(_l,GameCode.CMD_C2LS_Login_Test);		
			bQuickLogin = false;
            // Opens the network hold-on indicator after the request is sent.
            NetworkHelper.OpenHoldOn();
		}
	}

	private void LoginSuccess()
	{
		// Tourist logins skip saving, so the stored credentials stay those of the last account
		// login.
		if(!bQuickLogin)
		{
			AccountData acc = LocallySaveFile.instance.GetAcc(LoginData.instance.account);
			LocallySaveFile.instance.account = LoginData.instance.account;
			LocallySaveFile.instance.password = m_password.value;
			LocallySaveFile.instance.Save();
		}
		AllSDKManager.instance.TalkingToLogin(m_account.value);
	}

	private void RegisterOver()
	{
		// Copies the just-registered credentials into the inputs so the user can log in with them.
		m_account.value = LoginData.instance.m_registerAccount;
		m_password.value = LoginData.instance.m_registerPassword;
	}

	public void LoginBtn_SDK_CallBack(GameObject sender)
	{
		DebugHelper.Log(DebugTypeEnum.Game, "LoginBtn CallBack", true);

		AllSDKManager.instance.Login ();
	}
	public void Google_Login_CallBack(GameObject sender)
	{
		GoogleManager.instance.Login ();
	}
	public void FaceBook_Login_CallBack(GameObject sender)
	{

	}
	
	public void Agreement()
	{
		// Flips the saved choice; SetAgreement applies and persists it.
		SetAgreement(!LocallySaveFile.instance.m_bAgreement);
	}

	public void LookAgreement()
	{
		Application.OpenURL("http://203.0.113.10/xieyi.php");
		
	}

	private void SetAgreement(bool b)
	{
		m_gou.gameObject.SetActive(b);
		
		UIButton button = m_register.GetComponent<UIButton>();
		UIButton button2 = m_tourist.GetComponent<UIButton>();
		UIButton button3 = SDK_LoginBtn.GetComponent<UIButton>();
		button.enabled = b;
		m_loginButton.enabled = b;
		button2.enabled = b;
		button3.enabled = b;
		// Visual state follows the enabled flag so disabled buttons look disabled.
		if(b)
		{
			button.SetState(UIButtonColor.State.Normal,b);
			m_loginButton.SetState(UIButtonColor.State.Normal,b);
			button2.SetState(UIButtonColor.State.Normal,b);
			button3.SetState(UIButtonColor.State.Normal,b);
		}
		else
		{
			button.SetState(UIButtonColor.State.Disabled,b);
			m_loginButton.SetState(UIButtonColor.State.Disabled,b);
			button2.SetState(UIButtonColor.State.Disabled,b);
			button3.SetState(UIButtonColor.State.Disabled,b);
		}
		UIButtonScale uiscale = m_register.GetComponent<UIButtonScale>();
		UIButtonScale uiscale2 = m_tourist.GetComponent<UIButtonScale>();
		UIButtonScale uiscale3 = m_loginButton.GetComponent<UIButtonScale>();
		UIButtonScale uiscale4 = SDK_LoginBtn.GetComponent<UIButtonScale>();
		// Press scaling is turned off too, so disabled buttons don't react visually.
		uiscale.enabled = b;
		uiscale2.enabled = b;
		uiscale3.enabled = b;
		uiscale4.enabled = b;

		// Written to the local save file at once, so the choice survives restarts.
		LocallySaveFile.instance.m_bAgreement = b;
		LocallySaveFile.instance.Save();
	}
}
