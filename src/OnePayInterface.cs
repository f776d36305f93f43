/*
 * Fills the special-offer panel's item slots and button text from activity 37's prize config, and
 * turns a button press into a server request that depends on OnePayData.Bought. Ref runs on the
 * OnePayShow event, which is heard for the object's whole life. Pay-type broadcasts are heard only
 * while the object is enabled. Jump sends the pay-type request when Bought is 0 or claims the
 * award when it is 1. PaidType acts on pay-type broadcasts for PayDef 20.
 */
using UnityEngine;


using SingleInstance;


using ProtoNetWorkMessage;

public class OnePayInterface : MonoBehaviour
{
    [SerializeField]
    private Prop[] m_arr;
    [SerializeField]
    private UILabel[] m_labelarr;
    [SerializeField]
    private UILabel m_button;

    void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.OnePayShow, Ref);
    }

    void OnEnable()
    {
        UIVipPrepaidBroadcastEvent.instance.AddEvent<int>(VIPBroadcast.PaidByType, PaidType);
    }

    void OnDisable()
    {
        UIVipPrepaidBroadcastEvent.instance.RemoveEvent<int>(VIPBroadcast.PaidByType, PaidType);
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.OnePayShow, Ref);
    }

    void Ref()
    {

        ActivityDef aa = ActivityDefManager.instance.GetDataByID(37);
        if (aa == null)
        {
            UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Other, "Activity 配置表缺少 37号ID的配置", true);
            return;
        }
        int reward;
        // m_reward holds the ActivityPrizeDef ID. If it does not parse as an integer, the slots
        // keep their old contents but the button text below is still set.
        if (int.TryParse(aa.m_reward, out reward))
        {
            ActivityPrizeDef ap = ActivityPrizeDefManager.instance.GetDataByID(reward);
            if (ap == null)
            {
                UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Other, "Activityprize 配置表缺少 " + reward + "号ID的配置", true);
                return;
            }
            string needMoney = ap.m_awardItems;
            string[] carr = needMoney.Split(';');

            int num = carr.Length;
            int i = 0;
            // Each ';' entry needs three integers: the first two become item ID and count, and the
            // third only has to parse. The slot index advances only on a good entry, so
            // "101,5,0;x;102,1,0" fills slots 0 and 1. Slots not reached keep what they showed
            // before.
            foreach (string cstr in carr)
            {
                string[] parr = cstr.Split(',');
                int a, b, c;
                if (int.TryParse(parr[0], out a) && int.TryParse(parr[1], out b) && int.TryParse(parr[2], out c))
                {
                    PropData data = new PropData(a, b, false);
                    m_arr[i++].Set(data);
                }
            }
        }
        // Bought 0 shows the buy text and 1 the claim text; other values leave the label as it
        // was.
        if (OnePayData.instance.Bought == 0)
        {
            m_button.text = LanguageManager.instance.GetValueById(70339);
        }
        else if (OnePayData.instance.Bought == 1)
        {
            m_button.text = LanguageManager.instance.GetValueById(80034);
        }
    }

    public void Close()
    {
        UIManager.instance.CloseUI<UIOnePay>(PanelShowStyle.Nomal);
    }

    void PaidType(int type)
    {
        // Looked up once before the switch; only the TIMEPAY and YSDK branches use it.
        PayDef payDef = PayDefManager.instance.GetDataByID(20);
        switch (type)
        {
            // NONE reports message 950097 through the NewMessage event; UNITY does nothing.
            case (int)VIPPaidType.NONE:
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950097));
                break;
            case (int)VIPPaidType.UNITY:
                break;
            case (int)VIPPaidType.TIMEPAY:
                {
                    TimePay timePay = new TimePay();
                    timePay.Connection(payDef);
                }
                break;
            case (int)VIPPaidType.YSDK:
                {
                    c2gs_pay_buy payMsg = new c2gs_pay_buy();
                    payMsg.id = payDef.m_id;
                    MapServer.instance.Send(payMsg, GameCode.cmd_c2gs_pay_buy);
                }
                break;
        }
    }

    public void Jump()
    {
        if (OnePayData.instance.Bought == 0)
        {
            //跳转充值
            //发送协议c2gs_pay_type
            c2gs_pay_type type = new c2gs_pay_type();
            MapServer.instance.Send(type, GameCode.cmd_c2gs_pay_type);
            return;
        }
        else if (OnePayData.instance.Bought == 1)
        {

            ActivityDef aa = ActivityDefManager.instance.GetDataByID(37);
            int reward;
            // Claims with the activity's own ID and order 1, and only when m_reward parses, the
            // same check Ref uses.
            if (int.TryParse(aa.m_reward, out reward))
            {
                c2gs_get_active_award award = new c2gs_get_active_award();
                award.id = aa.m_iD;
                award.order = 1;
                MapServer.instance.Send(award, GameCode.cmd_c2gs_get_active_award);
            }

        }
    }
}
