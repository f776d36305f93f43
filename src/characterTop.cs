/*
 * Drives the top bar of the character panel. It refreshes currency labels whenever a money-change
 * event fires and rewrites the bag count every physics step. It gates the two shop buttons behind
 * a month-card purchase or a VIP threshold, then hands the shop list to UIShop through static
 * UIShopData fields. A bag-sort request starts a 10-second cooldown that InvokeRepeating counts
 * down through ChangeTime, and the warehouse button delegates to the serialized warehouse panel.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using System.Collections.Generic;
using SingleInstance;

public class characterTop : MonoBehaviour
{
    [SerializeField]
    private UILabel m_gold;//金币
    [SerializeField]
    private UILabel m_bindgold;//绑定金币
    [SerializeField]
    private UILabel m_shoe;//钻石
    [SerializeField]
    private UILabel m_bindshoe; //绑定钻石
    [SerializeField]
    private UILabel m_BagNum;//背包数量
    [SerializeField]
    private UIButton m_SortBtn;//整理
    [SerializeField]
    private UILabel m_SortLabel;//整理时间
    [SerializeField]
    private characterWHousePanel m_WHousePanel; //仓库面板

    /// <summary>
    /// Looked up once in Start from m_shopID and may be null; both shop buttons check it before
    /// building a list.
    /// </summary>
    private NpcDef def;
    private int m_shopID = 100105;


    private void Start()
    {
        def = NpcDefManager.instance.GetDataByID(m_shopID);

        // OnDestroy removes this same delegate, which keeps the event from calling into a
        // destroyed component.
        UIEventManager.instance.AddEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
        InitData(GameGlobalData.instance.playerData);
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
    }

    /// <summary>
    /// The data argument is ignored; each label is re-read through UIHelper, with false passed to
    /// each getter.
    /// </summary>
    private void InitData(PlayerData data)
    {
        m_bindgold.text = UIHelper.GetCoin(false);
        m_shoe.text = UIHelper.GetGold(false);
        m_bindshoe.text = UIHelper.GetBindGold(false);
    }

    public void ClostBtnCallBack()
    {
        UIManager.instance.CloseUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
        UIRootInstrance.instance.bIsBottomFlag = false;
        UIEventManager.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, null);
    }

    public void ShopBtnCallBack()
    {
        // A negative threshold means the month card is required instead of a VIP level. For
        // example, with a threshold of 3 and a VIP level of 2, a message formatted with 3 is
        // raised and nothing opens.
        if(Helpers.globalVariable.m_shopself_viplevel < 0)
        {
            PointCardActivityDataBase actDataBase = ActivityManager.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
            if (!actDataBase.isBuy2)
            {
                // The hint shows two callbacks: the first only closes it, and the second closes it
                // and opens recharge with the UIMainCharacter type name.
                UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ONE_BUTTON, Helpers.Language(Define.ID_Buy_MouthCard), Helpers.Language(70002),()=> {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), ()=> {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    Helpers.instance.OpenRecharge(typeof(UIMainCharacter).ToString());
                });
                return;
            }
        }
        else if(Helpers.playerData.m_vipLevel < Helpers.globalVariable.m_shopself_viplevel)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(902305), Helpers.globalVariable.m_shopself_viplevel));
            return;
        }

        if(def != null)
        {
            List<ShopItemData> list = new List<ShopItemData>();
            // The ids decoded from def.m_sell each become one ShopItemData, in decoded order.
            int[] ids = Helpers.instance.NormalDecodeToInt(def.m_sell);

            for (int i = 0; i < ids.Length; i++)
            {
                list.Add(new ShopItemData(new Item(ids[i])));
            }

            // The static fields must be set before OpenUI, so the shop sees them when it opens.
            UIShopData.m_CurrentType = 1;
            UIShopData.m_NpcID = def.m_id;
            UIShopData.m_ShopList = list;

            UIManager.instance.CloseUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
            UIManager.instance.OpenUI<UIShop>(PanelShowStyle.Nomal);

            Helpers.instance.IsOpenBagShop = true;

        }
    }
    /// <summary>
    /// ChangeOk is false while a sort cooldown runs, and time holds the seconds left.
    /// </summary>
    private bool ChangeOk = true;
    private int time = 10;

    public void SortBtnCallBack()
    {
        // Besides disabling the button, this guard drops repeated calls during the cooldown.
        if (ChangeOk)
        {
            //背包整理
            c2gs_bag_sort cmsg = new c2gs_bag_sort();
            cmsg.type = 1;
            MapServer.instance.Send(cmsg, GameCode.cmd_c2gs_bag_sort);
            m_SortBtn.isEnabled = false;
            ChangeOk = false;
            m_SortLabel.text = time.ToString();
            m_SortLabel.color = Color.red;

            // The first tick comes after one second and then every second until ChangeTime cancels
            // it; the string must match the method name.
            InvokeRepeating("ChangeTime", 1, 1);
        }
    }

    public void WHouseBtn()
    {
        m_WHousePanel.OnShow();
    }

    public void AHouseBtn()
    {
        // Any exception is caught and discarded, so steps after the throwing one, such as closing
        // the panel, do not run.
        try
        {
            if (Helpers.globalVariable.m_shopself_viplevel < 0)
            {
                PointCardActivityDataBase actDataBase = ActivityManager.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
                if (!actDataBase.isBuy2)
                {
                    UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ONE_BUTTON, Helpers.Language(Define.ID_Buy_MouthCard), Helpers.Language(70002), () => {
                        UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    }, Helpers.Language(70001), () => {
                        UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        Helpers.instance.OpenRecharge(typeof(UIMainCharacter).ToString());
                    });
                    return;
                }
            }
            else if (Helpers.playerData.m_vipLevel < Helpers.globalVariable.m_shopself_viplevel)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(902305), Helpers.globalVariable.m_shopself_viplevel));
                return;
            }

            // Unlike ShopBtnCallBack, the shop opens even when def is null, and m_CurrentType is
            // not set; OpenThis(2) is used instead.
            if (def != null)
            {
                List<ShopItemData> list = new List<ShopItemData>();
                int[] ids = Helpers.instance.NormalDecodeToInt(def.m_sell);

                for (int i = 0; i < ids.Length; i++)
                {
                    list.Add(new ShopItemData(new Item(ids[i])));
                }

                UIShopData.m_NpcID = def.m_id;
                UIShopData.m_ShopList = list;

            }

            UIManager.instance.CloseUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
            UIManager.instance.OpenUI<UIShop>(PanelShowStyle.Nomal).OpenThis(2);
            UIManager.instance.PushRelevan<UIShop, UIMainCharacter>();

        }
        catch (System.Exception)
        {
        }
    }

    private void ChangeTime()
    {
        // Starting from 10, the label shows 9 after the first tick; on the tenth tick time reaches
        // 0, so everything resets and the repeat is cancelled.
        time--;
        if(time <= 0)
        {
            m_SortBtn.isEnabled = true;
            ChangeOk = true;
            time = 10;
            m_SortLabel.text = Helpers.instance.GetLanguageString(800019);
            // Restores the label's normal tint after the red countdown colour.
            m_SortLabel.color = new Color(0.87058824f, 0.81960785f, 0.74509805f, 1f);
            CancelInvoke("ChangeTime");
        }
        else
        {
            m_SortLabel.text = time.ToString();
        }
    }

    private void FixedUpdate()
    {
        // Shown as count/capacity, for example "37/50", and rewritten every fixed step whether or
        // not it changed.
        m_BagNum.text = GameGlobalData.instance.playerData.m_items.ItemCount + "/" + GameGlobalData.instance.playerData.m_items.CurGridNum;
    }
}
