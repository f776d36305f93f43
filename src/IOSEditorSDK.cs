/*
 * An IOSSDKBase implementation in which every override is empty except LoginMode, which returns 0,
 * so login, payment and callbacks have no effect.
 */
using UnityEngine;
using SingleInstance;
using GameSpace;
using FriendModel;
using DataCenter;
using SOC.UI;

public class IOSEditorSDK : IOSSDKBase
{
    public IOSEditorSDK()
    {
    }

    /// <summary>
    /// This 0 differs from the base default of -1 and from the 2 returned by the Google and
    /// Facebook implementations.
    /// </summary>
    public override int LoginMode()
    {
        return 0;
    }

    public override void Init()
    {
    }

    public override void Login()
    {
    }

    public override void LogOut()
    {
    }
 
    public override void Pay(Pay p)
    {
    }

    public override void Pay(PayDef p)
    {
    }

    protected override void Pay(string order, string p1, string p2, string p3, string p4, string p5 = "", string p6 = "", string p7 = "", string p8 = "", string p9 = "", int pi = 0, double pd = 0)
    {
    }

    public override void PaySuc(string acc, string order, int amount, string currencyType)
    {
    }

    public override void SetUserInfo()
    {
    }

    public override void CallBack(string data)
    {
    }
}
