/*
 * A persistent singleton that holds the active iOS SDK implementation and forwards login, logout,
 * payment and push settings to it. SelectSDK must run before any other call, because every
 * forwarding method dereferences m_sdk. Implementations are created once per type number and
 * cached in m_sdks, and Init runs only when one is created. StringMessage passes native message
 * strings to the current implementation's CallBack.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityCommon.DebugTools;
using GameSpace;
using SingleInstance;

public class IOSSDKInterface : MonoSingleInstanceDontDestroy<IOSSDKInterface>
{
    private Dictionary<int, IOSSDKBase> m_sdks;
    private List<int> m_sdkType;
    private IOSSDKBase m_sdk;

    public IOSSDKInterface()
    {
    }

    public List<int> sdkType
    {
        get
        {
            return m_sdkType;
        }
    }

    void Awake()
    {
        m_sdks = new Dictionary<int, IOSSDKBase>();
        m_sdkType = new List<int>();
    }

    public void SelectSDK(int sdkType)
    {
        // A cached implementation is reused without running Init again.
        if (m_sdks.ContainsKey(sdkType))
        {
            m_sdk = m_sdks[sdkType];
        }
        else
        {
            // Type 1 creates the Google implementation and type 2 the Facebook one. The new
            // instance is cached before Init runs.
            switch (sdkType)
            {
                case 1:
                    m_sdk = new IOSGoogleSDK();
                    break;
                case 2:
                    m_sdk = new IOSFacebookSDK();
                    break;
            }
            m_sdks.Add(sdkType, m_sdk);
            m_sdk.Init();
        }
    }

    public string GetAcc()
    {
        return m_sdk.m_account;
    }

    public int GetLoginMode()
    {
        return m_sdk.LoginMode();
    }

    public void Login()
    {
        m_sdk.Login();
    }

    public void Logout()
    {
        m_sdk.LogOut();
    }

    void StringMessage(string data)
    {
        m_sdk.CallBack(data);
    }

    public void Pay(Pay pay)
    {
        m_sdk.Pay(pay);
    }

    public void Pay(PayDef pay)
    {
        m_sdk.Pay(pay);
    }

    public void PaySuc(string acc, string order, int amount, string currencyType)
    {
        m_sdk.PaySuc(acc, order, amount, currencyType);
    }

    public void SetRemotePushEnable(bool enable)
    {
        m_sdk.SetRemotePushEnable(enable);
    }
}
