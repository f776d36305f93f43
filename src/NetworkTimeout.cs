/*
 * Two button handlers: one quits the application, the other drops auto-login and calls
 * RepeatLogin.
 */
using UnityEngine;

public class NetworkTimeout : MonoBehaviour {
    
	public void Button1()
    {
        Application.Quit();
	}

    public void Button2()
    {
        Game.m_autoLogin = false;
        Game.m_autoLoginState = false;
        NetworkHelper.RepeatLogin();
	}
}
