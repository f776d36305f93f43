/*
 * One recharge package entry in a list: SetNode fills its labels from a Pay, and a tap highlights
 * the entry, offers a double reel from the player's bag when one fits, and then asks for
 * confirmation before paying. Entries share the selection through the ClearSelect broadcast, so a
 * tap first clears every subscribed highlight and then lights its own. Confirming calls Paid,
 * which stores the package in VipPayManager.PayInfo and sends a pay type request;
 * PrepaidPanel.PaidType reads that stored package when a PaidByType broadcast arrives. SetNode
 * must run before a tap, since OnSelete reads info.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using LitJson;
using SingleInstance;
using System;

public class PaidNode : MonoBehaviour {

	[SerializeField]
    private UISprite m_topIcon;
    [SerializeField]
    public UISprite m_icon;
    [SerializeField]
    private UILabel giveTit;
    [SerializeField]
    private UILabel m_goldIngot;
    [SerializeField]
    private UILabel m_goldIngot2;
	[SerializeField]
	private GameObject m_extraGoldbind;

    [SerializeField]
    private UILabel m_rmb;
    [SerializeField]
    private GameObject m_select;
    [SerializeField]
    public GameObject m_double;

	/// <summary>
	/// Field initializers fetch the localized templates once, when the component is created; each
	/// is a format string filled in SetNode or OnSelete.
	/// </summary>
	string str_money  = SingleInstance<LanguageManager>.instance.GetValueById(100011);
	string str_gold   = SingleInstance<LanguageManager>.instance.GetValueById(100004);
	string str_extraGold = SingleInstance<LanguageManager>.instance.GetValueById(100003);
    string str_buy      = SingleInstance<LanguageManager>.instance.GetValueById(300014);
    string str_cal      = SingleInstance<LanguageManager>.instance.GetValueById(70002);
    string str_con      = SingleInstance<LanguageManager>.instance.GetValueById(70340);

    Pay info;

    void Start ()
    {
        // Start wires the click and subscribes to ClearSelect; OnDestroy removes the same handler
        // so a destroyed entry is not called later.
        UIEventListener.Get(this.gameObject).onClick = OnSelete;

        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent(VIPBroadcast.ClearSelect, ClearColor);
    }

    void OnDestroy()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent(VIPBroadcast.ClearSelect, ClearColor);
    }

    public void OnSelete(GameObject go)
    {
        // Every subscribed entry, this one included, hides its highlight before this entry shows
        // its own.
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.ClearSelect);
        m_select.SetActive(true);
        ItemManager m = SingleInstance<GameGlobalData>.instance.playerData.m_items;
        System.Collections.Generic.List<Item> doublelist = m.GetPackageTypeItem(ITEM_TYPE.NORMAL_ITEM, ITEM_DETAIL_TYPE.DoubleReel);
        // A DoubleReel item matches only when its Param4 equals the package's real money; the
        // first match wins and the method returns, so the any-value reel is offered only when no
        // exact reel exists.
        for (int i = 0; i < doublelist.Count; i++)
        {
            if (doublelist[i].Param4 == info.m_realMoney)
            {
                // str_con stays a template; the formatted text goes into a local, so each tap
                // shows the current package's name and price.
                string con = string.Format(str_con, info.m_name, info.m_realMoney);
                string str = con+ string.Format(Helpers.Language(901431), doublelist[i].Name, info.m_gameMoney);
                // The language text carries a literal "/n" marker that becomes a real line break
                // here.
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.TwoButton, str.Replace("/n","\n"), Helpers.Language(10030),
                    () =>
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                        // On confirm, the reel is used from its bag slot before the payment
                        // starts.
                        c2gs_use_item item = new c2gs_use_item();
                        item.index = doublelist[i].PackagePos;
                        item.num = 1;
                        SingleInstance<MapServer>.instance.Send(item, GameCode.cmd_c2gs_use_item);
                        Paid();

                    });
                return;
            }
        }
        doublelist = m.GetPackageTypeItem(ITEM_TYPE.NORMAL_ITEM, ITEM_DETAIL_TYPE.AnyDoubleReel);
        if (doublelist.Count > 0)
        {
            string con = string.Format(str_con, info.m_name, info.m_realMoney);
            string str = con+string.Format(Helpers.Language(901431), doublelist[0].Name, info.m_gameMoney);
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.TwoButton, str.Replace("/n", "\n"), Helpers.Language(10030),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                    c2gs_use_item item = new c2gs_use_item();
                    item.index = doublelist[0].PackagePos;
                    item.num = 1;
                    SingleInstance<MapServer>.instance.Send(item, GameCode.cmd_c2gs_use_item);
                    Paid();
                });
        }
        else
        {
            string con = string.Format(str_con, info.m_name, info.m_realMoney);
            UICommonHint hs = SingleInstance<UIManager>.instance.OpenUI<UICommonHint>();
            // Without any reel, the dialog offers only the plain buy button.
            hs.SetHint(HintType.TwoButton, con, str_buy,
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                    Paid();
                });
        }
    }

    void ClearColor()
    {
        m_select.SetActive(false);
    }

    void Paid()
    {
        // PayInfo is set before the request goes out so the channel handler has the package to
        // charge.
        SingleInstance<VipPayManager>.instance.PayInfo = info;
        c2gs_pay_type cpt = new c2gs_pay_type();
        SingleInstance<MapServer>.instance.Send(cpt, GameCode.cmd_c2gs_pay_type);
    }

    public void SetNode(Pay payinfo)
    {
        info = payinfo;

		// A nonzero m_type picks language text 950100 for the give caption; zero picks 950101.
		if(info.m_type != 0)
		{
			giveTit.text = SingleInstance<Helpers>.instance.GetLanguageString(950100);
		}
		else
		{
			giveTit.text = SingleInstance<Helpers>.instance.GetLanguageString(950101);
		}

		m_extraGoldbind.SetActive(payinfo.m_isBind);
		m_goldIngot.text = string.Format(str_extraGold, payinfo.m_extraAward);
		m_goldIngot2.text = string.Format(str_gold,payinfo.m_gameMoney);
        m_rmb.text = string.Format(str_money,payinfo.m_realMoney);
        // Refilling an entry also drops any earlier highlight.
        m_select.SetActive(false);
    }
}
