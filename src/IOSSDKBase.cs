/*
 * An abstract base for the iOS SDK implementations that IOSSDKInterface selects and calls.
 * Subclasses supply Init, Login, LogOut, the three Pay forms, SetUserInfo and CallBack, and
 * LoginMode defaults to -1. ParseData turns a native message of the form code@{key=value, ...}
 * into a TimeMessageData holding the code and a dictionary. The Talking helpers and
 * SetRemotePushEnable have empty bodies here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SingleInstance;
using GameSpace;
using FriendModel;
using DataCenter;
using SOC.UI;

public abstract class IOSSDKBase
{
    /// <summary>
    /// Subclasses set this on login, and IOSSDKInterface.GetAcc returns it.
    /// </summary>
    public string m_account = string.Empty;

    protected IOSSDKBase()
    {
    }

    public virtual int LoginMode()
    {
        return -1;
    }

    public abstract void Init();
    public abstract void Login();
    public abstract void LogOut();
    public abstract void Pay(Pay p);
    public abstract void Pay(PayDef p);
    protected abstract void Pay(string order, string p1, string p2, string p3, string p4, string p5 = "", string p6 = "", string p7 = "", string p8 = "", string p9 = "", int pi = 0, double pd = 0);
    public abstract void SetUserInfo();
    protected virtual TimeMessageData ParseData(string data)
    {
        // For example, "101@{userId=ab, token=x}" gives iret 101 and the pairs userId=ab and
        // token=x once spaces and braces are removed. Spaces inside values are removed too. A
        // message without '@' throws on arr[1], and a non-numeric code throws in int.Parse.
        string[] arr = data.Split('@');
        TimeMessageData message = new TimeMessageData();
        message.iret = int.Parse(arr[0]);
        message.m_data = new Dictionary<string, string>();
        // If the part after '@' is empty, the code is returned with an empty, non-null dictionary.
        if (string.IsNullOrEmpty(arr[1]))
            return message;
        string data_str = arr[1].Replace(" ", string.Empty);
        data_str = data_str.Replace("{", string.Empty);
        data_str = data_str.Replace("}", string.Empty);
        string[] datas = data_str.Split(',');
        foreach (var item in datas)
        {
            string[] tmp = item.Split(new char[] { '=' }, 2);
            // A duplicate key throws on Add, and a pair without '=' throws on tmp[1]. A value that
            // contains '=' is kept whole, since only the first '=' separates key and value.
            message.m_data.Add(tmp[0], tmp[1]);
        }
        return message;
    }

    public abstract void CallBack(string data);

    protected void LoginTalking(string acc)
    {
    }

    protected void RegisterTalking(string acc)
    {
    }

    protected void PayTalking(string acc, string order, int amount, string currencyType, string payType)
    {
    }

    public void SetRemotePushEnable(bool enable)
    {
    }

    /// <summary>
    /// currencyType defaults to "CNY" when the caller omits it.
    /// </summary>
    public virtual void PaySuc(string acc, string order, int amount, string currencyType = "CNY")
    {
        PayTalking(acc, order, amount, currencyType, "appstore");
    }
}
