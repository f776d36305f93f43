/*
 * Singleton store for login state: values typed on the login screen, the tourist flag, and
 * credentials filled in by registration for RegisterOver.
 */
using UnityCommon;
using SingleInstance;
public class LoginData : SingleInstance<LoginData>
{
	private string m_account = string.Empty;
	private string m_password = string.Empty;
	private bool m_tourist = false;

	public string m_registerAccount = string.Empty;
	public string m_registerPassword = string.Empty;

	public string account{ get{return m_account;} set{m_account = value;} }
	public string password{ get{return m_password;} set{m_password = value;} }
	public bool tourist{ get{return m_tourist;} set{m_tourist = value;} }
}
