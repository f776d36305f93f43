/*
 * Drives the worship panel: it fills labels from WorshipSystemManager, shows a 3D model and an
 * effect under m_modPos, and sends worship operations to the server when buttons are clicked.
 * Awake sets the fixed texts and subscribes handlers to UIEventManager events, and OnDestroy
 * unsubscribes the same set. A click checks remaining uses (and, for coin and gold, guild
 * membership, balance and a confirmation dialog), then sends c2gs_worship_operation and disables
 * that button. The matching Success or Fail event handler re-enables the button, and Success also
 * redraws that row from the manager. The WorshipShow event runs Refresh, which redraws every row
 * and rebuilds the model.
 */
using UnityEngine;

public class WorshipSystem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_rule;
    [SerializeField]
    private UILabel m_ruleContent;
    [SerializeField]
    private UILabel m_flower;
    [SerializeField]
    private UILabel m_rottenEgg;
    [SerializeField]
    private UIButton m_flowerButton;
    [SerializeField]
    private UILabel m_flowerText;
    [SerializeField]
    private UILabel m_flowerSurplus;
    [SerializeField]
    private UIButton m_rottenEggButton;
    [SerializeField]
    private UILabel m_rottenEggText;
    [SerializeField]
    private UILabel m_rottenEggSurplus;
    [SerializeField]
    private UILabel m_coinHonor;
    [SerializeField]
    private UIButton m_coinButton;
    [SerializeField]
    private UILabel m_coinText;
    [SerializeField]
    private UILabel m_coinSurplus;
    [SerializeField]
    private UILabel m_goldHonor;
    [SerializeField]
    private UIButton m_goldButton;
    [SerializeField]
    private UILabel m_goldText;
    [SerializeField]
    private UILabel m_goldSurplus;
    [SerializeField]
    private Transform m_modPos;      // 模型展示点
    /// <summary>
    /// Created by Refresh and parented to m_modPos. Effect reads it without a null check, so
    /// Refresh must create it before FlowerRefresh, RottenEggRefresh or Effect runs.
    /// </summary>
    private GameObject m_model;
    /// <summary>
    /// Holds the effect shown when flower and egg counts differ. Each Effect call destroys it and
    /// may recreate it, so at most one exists.
    /// </summary>
    private GameObject m_effect;


	/// <summary>
	/// These texts never change, so they are set once; Replace turns the literal two-character
	/// sequence /n in the localized rule text into a real newline. The eleven handlers registered
	/// here match the eleven removed in OnDestroy, so adding an event means changing both lists.
	/// </summary>
	private void Awake()
	{
        m_title.text = Helpers.Language(910211);
        m_rule.text = Helpers.Language(910207);
        m_ruleContent.text = Helpers.Language(910202).Replace("/n", "\n");
        m_flowerText.text = Helpers.Language(910208);
        m_rottenEggText.text = Helpers.Language(910209);

        // 功能事件绑定
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipShow, new System.Action(Refresh));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipFlower, new System.Action(FlowerRefresh));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipRottenEgg, new System.Action(RottenEggRefresh));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipFlowerSuccess, new System.Action(FlowerSuccess));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipFlowerFail, new System.Action(FlowerFail));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipRottenEggSuccess, new System.Action(RottenEggSuccess));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipRottenEggFail, new System.Action(RottenEggFail));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipCoinSuccess, new System.Action(CoinWorshipSuccess));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipCoinFail, new System.Action(CoinWorshipFail));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipGoldSuccess, new System.Action(GoldWorshipSuccess));
        UIEventManager.instance.AddEvent(UIEventEnum.WorshipGoldFail, new System.Action(GoldWorshipFail));
	}

    /// <summary>
    /// Mirrors Awake's list one for one. Each removal builds a new delegate for the same instance
    /// method, which compares equal to the one added under C# delegate equality.
    /// </summary>
    private void OnDestroy()
    {
        // 功能事件移除
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipShow, new System.Action(Refresh));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipFlower, new System.Action(FlowerRefresh));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipRottenEgg, new System.Action(RottenEggRefresh));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipFlowerSuccess, new System.Action(FlowerSuccess));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipFlowerFail, new System.Action(FlowerFail));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipRottenEggSuccess, new System.Action(RottenEggSuccess));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipRottenEggFail, new System.Action(RottenEggFail));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipCoinSuccess, new System.Action(CoinWorshipSuccess));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipCoinFail, new System.Action(CoinWorshipFail));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipGoldSuccess, new System.Action(GoldWorshipSuccess));
        UIEventManager.instance.RemoveEvent(UIEventEnum.WorshipGoldFail, new System.Action(GoldWorshipFail));
    }

    // 刷新界面
    private void Refresh()
    {
        // Full redraw. It shows the owned counts, then each row's remaining/maximum text through
        // format 910210 with surplus and count, plus the next cost and honor for the coin and gold
        // rows. A row whose WorshipData is missing keeps its old text.
        m_flower.text = WorshipSystemManager.instance.flower.ToString();
        m_rottenEgg.text = WorshipSystemManager.instance.rottenEgg.ToString();

        // 信物
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Flower);
        if (worshipData != null)
        {
            m_flowerSurplus.text = string.Format(Helpers.Language(910210), worshipData.surplus, worshipData.count);
        }
        worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.RottenEgg);
        if (worshipData != null)
        {
            m_rottenEggSurplus.text = string.Format(Helpers.Language(910210), worshipData.surplus, worshipData.count);
        }

        // 铜钱
        worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Coin);
        if (worshipData != null)
        {
            m_coinHonor.text = worshipData.willSpend.honor.ToString();
            m_coinText.text = worshipData.willSpend.spend.ToString();
            m_coinSurplus.text = string.Format(Helpers.Language(910210), worshipData.surplus, worshipData.count);
        }

        // 金条
        worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Gold);
        if (worshipData != null)
        {
            m_goldHonor.text = worshipData.willSpend.honor.ToString();
            m_goldText.text = worshipData.willSpend.spend.ToString();
            m_goldSurplus.text = string.Format(Helpers.Language(910210), worshipData.surplus, worshipData.count);
        }

        // Re-enabling all four buttons here also frees a button still disabled by a request that
        // has had no reply.
        m_flowerButton.isEnabled = true;
        m_rottenEggButton.isEnabled = true;
        m_coinButton.isEnabled = true;
        m_goldButton.isEnabled = true;

        // DestroyImmediate removes the old model within this frame, so it never coexists with the
        // new one under m_modPos.
        if (m_model != null)
        {
            DestroyImmediate(m_model);
        }
        m_model = new GameObject();
        m_model.transform.parent = m_modPos;
        // The model object is created empty, and WorshipModel receives the name and bEffect.
        // bEffect is true only when the flower and egg counts are equal, for example 4 and 4.
        WorshipModel model = m_model.AddComponent<WorshipModel>();
        model.modelName = WorshipSystemManager.instance.modelName;
        model.bEffect = WorshipSystemManager.instance.flower == WorshipSystemManager.instance.rottenEgg;
        // Effect runs after m_model is replaced, so its child lookup sees the new model.
        Effect(WorshipSystemManager.instance.flower, WorshipSystemManager.instance.rottenEgg);
    }
    // 举动特效
    private void Effect(int flower, int rottenEgg)
    {
        // Rebuilds the visuals that depend on the counts. With flower 5 and egg 3 it creates an
        // effect using the first name, with egg 6 and flower 2 it uses the second name, and equal
        // counts create no effect. The "light" object under the model's first child is shown only
        // when the counts are equal; if the model has no children yet, nothing is toggled.
        if (m_effect != null)
        {
            DestroyImmediate(m_effect);
        }

        if (flower != rottenEgg)
        {
            m_effect = new GameObject();
            m_effect.transform.parent = m_modPos;
            WorshipEffect effect = m_effect.AddComponent<WorshipEffect>();
            effect.modelName = flower > rottenEgg ? "chengzhumobai_xianhua" : "chengzhumobai_choujidan";
        }

        if (m_model.transform.childCount > 0)
        {
            Transform tran = m_model.transform.GetChild(0).FindChild("light");
            if (tran != null)
            {
                tran.gameObject.SetActive(flower == rottenEgg);
            }
        }
    }

    // 刷新当前信物
    private void FlowerRefresh()
    {
        // Only the flower count and the effect change. The model object and the bEffect value set
        // in Refresh are not rebuilt.
        m_flower.text = WorshipSystemManager.instance.flower.ToString();
        Effect(WorshipSystemManager.instance.flower, WorshipSystemManager.instance.rottenEgg);
    }

    // 刷新臭鸡蛋
    private void RottenEggRefresh()
    {
        // Same as FlowerRefresh, for the egg count.
        m_rottenEgg.text = WorshipSystemManager.instance.rottenEgg.ToString();
        Effect(WorshipSystemManager.instance.flower, WorshipSystemManager.instance.rottenEgg);
    }

    // 赠送信物
    private void FlowerSuccess()
    {
        // Reads the manager's data when the success event fires, so the text shows whatever
        // surplus the manager holds at that moment. The button disabled by FlowerOnClick is then
        // turned back on.
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Flower);
        if (worshipData != null)
        {
            m_flowerSurplus.text = string.Format(Helpers.Language(910210), worshipData.surplus, worshipData.count);
        }
        m_flowerButton.isEnabled = true;
    }
    /// <summary>
    /// Only re-enables the button; the labels keep their previous values.
    /// </summary>
    private void FlowerFail()
    {
        m_flowerButton.isEnabled = true;
    }
    // 赠送臭鸡蛋
    private void RottenEggSuccess()
    {
        // Same as FlowerSuccess, for the egg row and button.
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.RottenEgg);
        if (worshipData != null)
        {
            m_rottenEggSurplus.text = string.Format(Helpers.Language(910210), worshipData.surplus, worshipData.count);
        }
        m_rottenEggButton.isEnabled = true;
    }
    private void RottenEggFail()
    {
        m_rottenEggButton.isEnabled = true;
    }

    // 铜钱膜拜
    private void CoinWorshipSuccess()
    {
        // Cost and honor come from willSpend, which depends on surplus. The next price shown
        // therefore moves on only once the manager's surplus has changed.
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Coin);
        if (worshipData != null)
        {
            m_coinHonor.text = worshipData.willSpend.honor.ToString();
            m_coinText.text = worshipData.willSpend.spend.ToString();
            m_coinSurplus.text = string.Format(Helpers.Language(910210), worshipData.surplus, worshipData.count);
        }
        m_coinButton.isEnabled = true;
    }
    private void CoinWorshipFail()
    {
        m_coinButton.isEnabled = true;
    }
    // 金条膜拜
    private void GoldWorshipSuccess()
    {
        // Same as CoinWorshipSuccess, for the gold row and button.
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Gold);
        if (worshipData != null)
        {
            m_goldHonor.text = worshipData.willSpend.honor.ToString();
            m_goldText.text = worshipData.willSpend.spend.ToString();
            m_goldSurplus.text = string.Format(Helpers.Language(910210), worshipData.surplus, worshipData.count);
        }
        m_goldButton.isEnabled = true;
    }
    private void GoldWorshipFail()
    {
        m_goldButton.isEnabled = true;
    }

    // UI相关
    // 赠送信物点击
    public void FlowerOnClick()
    {
        // Does nothing when no flower data exists. If surplus is at or below zero, it posts
        // message 910213 and sends nothing. Otherwise it sends the flower operation and disables
        // the button until FlowerSuccess, FlowerFail or Refresh re-enables it, which stops
        // repeated clicks from sending more requests.
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Flower);
        if (worshipData != null)
        {
            if (worshipData.surplus <= 0)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(910213));
            }
            else
            {
                ProtoNetWorkMessage.c2gs_worship_operation msg = new ProtoNetWorkMessage.c2gs_worship_operation();
                msg.operation_type = (int)Worship_Operation_Type.Flower;
                MapServer.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_worship_operation);
                m_flowerButton.isEnabled = false;
            }
        }
    }
    // 赠送臭鸡蛋
    public void RottenEggOnClick()
    {
        // Same flow as FlowerOnClick, with the egg operation and message 910214.
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.RottenEgg);
        if (worshipData != null)
        {
            if (worshipData.surplus <= 0)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(910214));
            }
            else
            {
                ProtoNetWorkMessage.c2gs_worship_operation msg = new ProtoNetWorkMessage.c2gs_worship_operation();
                msg.operation_type = (int)Worship_Operation_Type.RottenEgg;
                MapServer.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_worship_operation);
                m_rottenEggButton.isEnabled = false;
            }
        }
    }
    // 铜钱膜拜
    public void CoinOnClick()
    {
        // The checks run in order: remaining uses, guild membership, then bound coin balance. A
        // player with no uses left therefore sees 910212 even without a guild. For example, a
        // spend of 200 with m_bindCoin 150 takes the shortage branch, while 250 leads to the
        // confirmation dialog. Nothing is sent until the confirm callback runs.
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Coin);
        if (worshipData != null)
        {
            if (worshipData.surplus <= 0)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(910212));
            }
            else if (!GuildInfo.instance.m_haveGuild)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(910201));
            }
            else if (Helpers.playerData.m_bindCoin < worshipData.willSpend.spend)  // 不足则引导提示
            {
                UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.Cancel_Confirm, Helpers.Language(910203), Helpers.Language(70002), () =>
                    {
                        UIManager.instance.CloseUI<UICommonHint>();
                    },
                    Helpers.Language(901112),
                    () =>
                    {
                        UIManager.instance.CloseUI<UICommonHint>();

                        // The static item id is assigned before UIGetPath is opened.
                        UIGetPath.m_itemId = 80000004;
                        UIManager.instance.OpenUI<UIGetPath>();

                    });
            }
            else
            {
                UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.Cancel_Confirm, string.Format(Helpers.Language(910204), worshipData.willSpend.spend), Helpers.Language(70002), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                },
                    Helpers.Language(70001),
                () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();

                    ProtoNetWorkMessage.c2gs_worship_operation msg = new ProtoNetWorkMessage.c2gs_worship_operation();
                    msg.operation_type = (int)Worship_Operation_Type.Coin;
                    MapServer.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_worship_operation);
                    // The button is disabled only after confirming, so cancelling the dialog
                    // leaves it enabled.
                    m_coinButton.isEnabled = false;
                });
            }
        }
    }
    // 金条膜拜
    public void GoldOnClick()
    {
        // Same order as CoinOnClick, but it compares m_gold, and its shortage branch leads to
        // recharge instead of UIGetPath.
        WorshipData worshipData = WorshipSystemManager.instance.GetWorshipData(Worship_Type.Gold);
        if (worshipData != null)
        {
            if (worshipData.surplus <= 0)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(910212));
            }
            else if (!GuildInfo.instance.m_haveGuild)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(910201));
            }
            else if (Helpers.playerData.m_gold < worshipData.willSpend.spend)  // 不足则充值
            {
                UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.Cancel_Confirm, Helpers.Language(100016), Helpers.Language(70002), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                }
                , Helpers.Language(70339), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                    // This panel is closed before recharge opens, and its type name is passed as a
                    // string.
                    UIManager.instance.CloseUI<UIWorshipSystem>();

                    Helpers.instance.OpenRecharge(typeof(UIWorshipSystem).ToString());
                });
            }
            else
            {
                UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.Cancel_Confirm, string.Format(Helpers.Language(910205), worshipData.willSpend.spend), Helpers.Language(70002), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                },
                            Helpers.Language(70001), () =>
                        {
                            UIManager.instance.CloseUI<UICommonHint>();

                            ProtoNetWorkMessage.c2gs_worship_operation msg = new ProtoNetWorkMessage.c2gs_worship_operation();
                            msg.operation_type = (int)Worship_Operation_Type.Gold;
                            MapServer.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_worship_operation);
                            m_goldButton.isEnabled = false;
                        });                
            }
        }
    }

    // 关闭界面
    public void Exit()
    {
        UIManager.instance.CloseUI<UIWorshipSystem>();
    }
}
