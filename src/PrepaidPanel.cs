/*
 * Routes a payment to one of four channels, chosen by an int from the PaidByType broadcast, and
 * charges the package that a tapped PaidNode left in VipPayManager.PayInfo. While enabled, it
 * listens for that broadcast and pushes the current pay list to the list view through
 * Refresh_PaidList.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
using SingleInstance;
using System;

public class PrepaidPanel : MonoBehaviour
{
    const int IOS_AppStore = 0;
    const int Android_GooglePlay = 1;
    const int Android_Mobil = 2;
    const int GamePoint_Pay = 3;

    VipPrepaidPanel m_curOpenPanel;

    [SerializeField]
    private GameObject m_listObj;
    [SerializeField]
    private GameObject m_tipObj;

    // Use this for initialization
    void Awake()
    {
        m_curOpenPanel = transform.parent.GetComponent<VipPrepaidPanel>();
    }

    void Start()
    {
        // OnEnable runs before Start, so on the first showing the pay list is broadcast twice.
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<System.Collections.Generic.List<Pay>>(VIPBroadcast.Refresh_PaidList, SingleInstance<VipPayManager>.instance.PayList);
    }
    void OnEnable()
    {
        m_listObj.SetActive(true);
        m_tipObj.SetActive(false);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<System.Collections.Generic.List<Pay>>(VIPBroadcast.Refresh_PaidList, SingleInstance<VipPayManager>.instance.PayList);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<int>(VIPBroadcast.PaidByType, PaidType);
    }
    void OnDisable()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<int>(VIPBroadcast.PaidByType, PaidType);
    }

    public void PriBtnCallBack()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<VIPShowType>(VIPBroadcast.ShowPanel, VIPShowType.Privilege);
    }

    void PaidType(int type)
    {
        Pay info = SingleInstance<VipPayManager>.instance.PayInfo;
        // Values outside 0 to 3 match no case and nothing happens; case 0 only shows message
        // 950102.
        switch (type)
        {
            case IOS_AppStore:
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950102));
                break;
            case Android_GooglePlay:
                // The transaction id is the MD5 of the current local time's binary form, so each
                // call derives it from the clock at that moment.
                long time = DateTime.Now.ToBinary();
                string transactionID = Helpers.GetMD5(time.ToString());
                MonoSingleInstanceDontDestroy<GoogleAIPManager>.instance.SendPayMsg(info.m_appstroneID, info.m_name, transactionID, info.m_realMoney);
                break;
            case Android_Mobil:
                TimePay tp = new TimePay();
                tp.Connection(info);
                break;
            case GamePoint_Pay:
                // Game point purchases send just the package id to the server.
                c2gs_pay_buy pb = new c2gs_pay_buy();
                pb.id = info.m_id;
                SingleInstance<MapServer>.instance.Send(pb, GameCode.cmd_c2gs_pay_buy);
                break;
        }
    }
}
