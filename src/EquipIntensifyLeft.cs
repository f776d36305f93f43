/*
 * Drives an equipment strengthening panel. It listens for a selected-item event, fills the icon,
 * name, level and attribute labels, and looks up the cost row for the next strengthening level to
 * show the success rate, stone count and coin cost. The values Calculate caches (coin cost, stone
 * ID and count, level limit) are what the strengthen button checks before it builds a
 * c2gs_equip_streng request; depending on the bind toggle and stock, a confirmation hint may come
 * first. The server's answer arrives as an EquipIntensifyResult event, which plays a success or
 * failure effect, updates the stored item and redraws the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EquipIntensifyLeft : MonoBehaviour {
    [SerializeField]
    private UISprite m_EquipIcon;           // 装备的图标
    [SerializeField]
    private GameObject m_Bind;              // 绑定标志
    [SerializeField]
    private UISprite m_qua;                 // 装备品质
    [SerializeField]
    private UILabel m_name;                 // 装备名称
    [SerializeField]
    private UILabel m_strengLevel;          // 强化等级
    [SerializeField]
    private UILabel m_level;                // 装备等级
    [SerializeField]
    private List<UILabel> m_oldAttribute;   // 当前属性
    [SerializeField]
    private List<UILabel> m_newAttribute;   // 强化后属性
    [SerializeField]
    private UILabel m_oddsValue;            // 成功率
    [SerializeField]
    private UILabel m_strongNum;            // 强化材料石数量
    [SerializeField]
    private UILabel m_moneyNum;             // 消耗金币数量
    [SerializeField]
    private GameObject m_increaseBtn;        // 立即强化按钮
    [SerializeField]
    private UILabel m_occ;                  // 职业

    [SerializeField]
    private GameObject mEffectPos;          // 播放当前特效的父类对象
    [SerializeField]
    private GameObject mUseObject;          // 选择装备时才显示的对象
    [SerializeField]
    private GameObject mShowLabel;          // 没选择装备时显示的对象

    [SerializeField]
    private UILabel mstrongName;            // 强化石名字

    [SerializeField]
    private GameObject mEffectPostwo;          // 播放强化成功特效的父类对象

    [SerializeField]
    private UIToggle mUseBind;                  // 使用绑定选择框

    /// <summary>
    /// Null means no equipment is selected; the button handlers check for this before using it.
    /// </summary>
    private Item m_CurrentItem;             // 当前的装备数据

    /// <summary>
    /// This and the three fields below are filled by Calculate from the cost row for the next
    /// level, and zeroed when no row exists. IncreaseCallBack and UseBind read them, so they are
    /// only current after an item change.
    /// </summary>
    private int m_NeedCoin;                 //消耗的铜钱

    private int m_NeedItemnum;              //需要石头的数量
    private int m_NeedItem;//需要石头的ID
    private int m_LevelLimit;//需要等级

    /// <summary>
    /// Added to the icon the first time an item is shown and sized to it; it is disabled when the
    /// selection is cleared and re-enabled when an item is shown again.
    /// </summary>
    private BoxCollider m_box;

    /// <summary>
    /// 1 when the bind toggle is on and 0 when it is off. It is sent as binded in the request and
    /// decides which package must cover the stones alone.
    /// </summary>
    private int useBind;


    /// <summary>
    /// Holds the most recently played result effect.
    /// </summary>
    private ParticleSystemBase doudou;
    private void Awake()
    {
        // Each subscription here has a matching removal in OnDestroy using the same handler, so
        // the two lists must be changed together.
        UIEventListener.Get(m_increaseBtn).onClick += IncreaseCallBack;
        UIEventListener.Get(m_EquipIcon.gameObject).onClick += EquipIconCallBack;
        UIEventListener.Get(mUseBind.gameObject).onClick += UseBind;

        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Item>(UIEventEnum.EquipIntensifyItemChange, EquipIntensifyItemChange);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int, int, IList<ProtoNetWorkMessage.properity>>(UIEventEnum.EquipIntensifyResult, EquipIntensifyResult);
        
    }

    void Start()
    {
        // The toggle is switched on and useBind is set to 1 directly; after this, useBind changes
        // only when the toggle is clicked.
        mUseBind.Set(true);
        useBind = 1;
    }

    private void OnDestroy()
    {
        UIEventListener.Get(m_increaseBtn).onClick -= IncreaseCallBack;
        UIEventListener.Get(m_EquipIcon.gameObject).onClick -= EquipIconCallBack;
       
        UIEventListener.Get(mUseBind.gameObject).onClick -= UseBind;
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Item>(UIEventEnum.EquipIntensifyItemChange, EquipIntensifyItemChange);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int, int, IList<ProtoNetWorkMessage.properity>>(UIEventEnum.EquipIntensifyResult, EquipIntensifyResult);
        
    }


    /// <summary>
    /// 强化按钮
    /// </summary>
    private void IncreaseCallBack(GameObject sender)
    {
        // The checks run in order: selection, level limit, coins, total stones. Each failing check
        // shows a message or hint and returns before any request is built.
        if (m_CurrentItem == null)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800006));
            return;
        }
        // Counts of the required stone in the normal and bound packages. The stock check uses
        // their sum, while the branches further down compare the need against only one of them.
        int num = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(m_NeedItem, (int)ProtoNetWorkMessage.ItemPackageEnum.ITEM_PACKAGE);
        int bindnum = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(m_NeedItem, (int)ProtoNetWorkMessage.ItemPackageEnum.ITEM_PACKAGE_BIND);
        // StrongLevel is a string parsed here. At maximum level Calculate leaves m_LevelLimit at
        // 0, so any level of 0 or more is stopped by this check.
        if (int.Parse(m_CurrentItem.StrongLevel) >= m_LevelLimit)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70044));
            return;
        }
        // Coins fail only when the cost exceeds the bound balance and also the normal balance,
        // each taken separately. For example, a cost of 500 is rejected with 300 bound and 400
        // normal coins, but passes with 300 bound and 600 normal.
        if (m_NeedCoin > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin
            && m_NeedCoin > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_coin)
        {
            //铜钱不足消息
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.TWOBUTTON, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70046), SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(901091), () =>
            {
                // The second button closes the hint, assigns the static UIGetPath.m_itemId and
                // then opens UIGetPath.
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                UIGetPath.m_itemId = 80000004;
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
            });
            return;
        }

        // Stock is judged on bound plus normal stones, whatever the toggle says. Needing 5 with 2
        // normal and 2 bound stones (4 in total) shows the shortage hint, whose text depends on
        // useBind.
        if (m_NeedItemnum > num+bindnum)
        {
            ItemDef data = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(m_NeedItem);
            string message = string.Empty;
            if (useBind == 0)
            {
                message = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70047), data.m_name);
            }
            else
            {
                message = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70501), data.m_name);
            }

            // One button opens UIGetPath for the stone ID; the other closes the hint and goes to
            // the mall with the same ID.
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ONEBUTTON, message, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(901091), () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                UIGetPath.m_itemId = m_NeedItem;
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
            }, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950062), () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                SingleInstance.SingleInstance<GetPathManger>.instance.GoToMall(m_NeedItem);
            });

            return;
        }

        // From here the total stock is known to be enough; the toggle decides which package must
        // cover the need alone for the request to go out without a prompt.
        if (useBind == 1)
        {
            // 显示优先绑定，不足使用非绑定
            if (bindnum >= m_NeedItemnum)
            {
                // 绑定足够
                if (m_CurrentItem.Bind.Equals(0))
                {
                    // 强化非绑定装备时弹出提示
                    ItemDef def = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(m_NeedItem);
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.TWOBUTTON,
                    string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(300100), def.m_name),
                    SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                    {
                        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    }, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001), () =>
                    {
                        // mEffectPos is switched on just before each send; EquipIntensifyResult
                        // switches it off when the answer arrives.
                        mEffectPos.SetActive(true);

                        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        ProtoNetWorkMessage.c2gs_equip_streng msg = new ProtoNetWorkMessage.c2gs_equip_streng();

                        // Equipment IDs found in Helpers.equipNum are sent with index 2 and all
                        // others with index 1. The same block appears in every send path below,
                        // and all copies must stay alike.
                        if (SingleInstance.SingleInstance<Helpers>.instance.equipNum.Contains(m_CurrentItem.ID))
                        {
                            msg.index = 2;//2：副手
                        }
                        else
                        {
                            msg.index = 1;//1：主手
                        }
                        msg.equip_id = m_CurrentItem.ID;
                        msg.binded = useBind;
                        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_equip_streng);

                    });
                }
                else
                {
                    mEffectPos.SetActive(true);

                    // 强化绑定装备，直接发送
                    ProtoNetWorkMessage.c2gs_equip_streng msg = new ProtoNetWorkMessage.c2gs_equip_streng();
                    if (SingleInstance.SingleInstance<Helpers>.instance.equipNum.Contains(m_CurrentItem.ID))
                    {
                        msg.index = 2;//0：主装备，1：主手，2：副手

                    }
                    else
                    {
                        msg.index = 1;//0：主装备，1：主手，2：副手
                    }
                    msg.equip_id = m_CurrentItem.ID;
                    msg.binded = useBind;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_equip_streng);
                }
            }
            else
            {
                // dif is how many stones the bound package lacks; needing 5 with 3 bound gives 2.
                // The base string 908601 is used whatever the equipment's bind state, with string
                // 300100 appended when the equipment has Bind 0.
                int dif = m_NeedItemnum - bindnum;
                string str = m_CurrentItem.Bind != 0 ? SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(908601) : SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(908601) + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(300100);
                ItemDef def = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(m_NeedItem);
                // The template receives the stone name, the stone name again, dif, then the stone
                // name once more, so its placeholders {0} to {3} must follow that order.
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.TWOBUTTON, string.Format(str, def.m_name, def.m_name, dif, def.m_name),
                SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001), () =>
                {
                    mEffectPos.SetActive(true);

                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    ProtoNetWorkMessage.c2gs_equip_streng msg = new ProtoNetWorkMessage.c2gs_equip_streng();
                    if (SingleInstance.SingleInstance<Helpers>.instance.equipNum.Contains(m_CurrentItem.ID))
                    {
                        msg.index = 2;//0：主装备，1：主手，2：副手
                    }
                    else
                    {
                        msg.index = 1;//0：主装备，1：主手，2：副手
                    }
                    msg.equip_id = m_CurrentItem.ID;
                    msg.binded = useBind;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_equip_streng);

                });
            }
        }
        else
        {
            // 显示强化非绑定装备，优先使用非绑，不足使用绑定
            if (num >= m_NeedItemnum)
            {
                // The toggle is off and normal stones alone cover the need, so the request is sent
                // at once with binded 0.
                mEffectPos.SetActive(true);

                ProtoNetWorkMessage.c2gs_equip_streng msg = new ProtoNetWorkMessage.c2gs_equip_streng();
                if (SingleInstance.SingleInstance<Helpers>.instance.equipNum.Contains(m_CurrentItem.ID))
                {
                    msg.index = 2;//0：主装备，1：主手，2：副手
                }
                else
                {
                    msg.index = 1;//0：主装备，1：主手，2：副手
                }
                msg.equip_id = m_CurrentItem.ID;
                msg.binded = useBind;
                SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_equip_streng);
            }
            else
            {
                // dif is how many stones the normal package lacks; needing 5 with 1 normal stone
                // gives 4. The text is built the same way as in the bound branch, but from string
                // 908602.
                int dif = m_NeedItemnum - num;
                string str = m_CurrentItem.Bind != 0 ? SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(908602) : SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(908602) + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(300100);
                ItemDef def = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(m_NeedItem);
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.TWOBUTTON, string.Format(str, def.m_name, def.m_name, dif, def.m_name),
                SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001), () =>
                {
                    mEffectPos.SetActive(true);

                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    ProtoNetWorkMessage.c2gs_equip_streng msg = new ProtoNetWorkMessage.c2gs_equip_streng();

                    if (SingleInstance.SingleInstance<Helpers>.instance.equipNum.Contains(m_CurrentItem.ID))
                    {
                        msg.index = 2;//0：主装备，1：主手，2：副手
                    }
                    else
                    {
                        msg.index = 1;//0：主装备，1：主手，2：副手
                    }
                    msg.equip_id = m_CurrentItem.ID;
                    msg.binded = useBind;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_equip_streng);

                });
            }
        }
    }

    /// <summary>
    /// Opens the goods tips for the selected item; does nothing while no item is selected.
    /// </summary>
    private void EquipIconCallBack(GameObject sender)
    {
        if (m_CurrentItem != null)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_CurrentItem, false);
        }
    }
    //绑定使用
    void UseBind(GameObject sender)
    {
        // Reads the toggle after the click to set useBind. It then colours the stone count red
        // when bound plus normal stones are fewer than needed, and green otherwise; the colour
        // does not depend on the toggle.
        useBind = mUseBind.value ? 1 : 0;
        int num = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(m_NeedItem, (int)ProtoNetWorkMessage.ItemPackageEnum.ITEM_PACKAGE);
        int bindnum = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(m_NeedItem, (int)ProtoNetWorkMessage.ItemPackageEnum.ITEM_PACKAGE_BIND);
        if (m_NeedItemnum > num + bindnum)
        {
            m_strongNum.color = Color.red;
        }
        else
        {
            m_strongNum.color = Color.green;
        }
    }
    /// <summary>
    /// 计算并显示装备信息
    /// </summary>
    private void Calculate()
    {
        // Expects m_CurrentItem to be non-null; in this class it is called only from
        // EquipIntensifyItemChange after the item is set.
        List<string> BaseAttribute = new List<string>();
        List<string> BaseStrongAttribute = new List<string>();
        m_CurrentItem.GetBaseAttribute(ref BaseAttribute);
        m_CurrentItem.GetBaseStrongAttribute(ref BaseStrongAttribute);
        // The cost row ID joins the quality, the use level padded to three digits and the next
        // strengthening level padded to three digits. Quality 4, use level 45 and strong level 6
        // give "4045007", parsed as 4045007.
        Strength_costDef data = SingleInstance.SingleInstance<Strength_costDefManager>.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}", m_CurrentItem.Quality, m_CurrentItem.UseLevel.ToString().PadLeft(3, '0'), (int.Parse(m_CurrentItem.StrongLevel) + 1).ToString().PadLeft(3, '0'))));
        if (data != null)
        {
            // m_rate is divided by 100 and floored for display; 7550 shows "75%".
            m_oddsValue.text = string.Format("{0}%", Mathf.FloorToInt(data.m_rate / 100));
            // Each attribute string is split on ':' into a name and a value. The two label lists
            // must have at least as many entries as there are attributes.
            for (int i = 0; i < BaseAttribute.Count; i++)
            {
                UILabel att = m_oldAttribute[i];
                UILabel newatt = m_newAttribute[i];
                att.gameObject.SetActive(true);
                newatt.gameObject.SetActive(true);

                string[] attr = BaseAttribute[i].Split(':');
                att.text = attr[0];
                newatt.text = attr[0];
                // The strengthening bonus is matched by attribute name, not by position; the Count
                // check only decides whether a lookup is tried.
                if (BaseStrongAttribute.Count > i)
                {
                    string strongAttr = BaseStrongAttribute.Find(x => x.Split(':')[0].Equals(att.text));
                    att.transform.FindChild("value").GetComponent<UILabel>().text = string.Format("{0} +({1})", attr[1], strongAttr.Split(':')[1]);
                }
                else
                {
                    att.transform.FindChild("value").GetComponent<UILabel>().text = attr[1];
                }
                // For a ranged value such as "100-200", each end is divided by 100, multiplied by
                // m_value/100 and rounded up. With m_value 1000 this shows "100-200 +(10-20)".
                if (attr[1].Contains("-"))
                {
                    string[] str = attr[1].Split('-');
                    float num, num1; float.TryParse(str[0], out num); float.TryParse(str[1], out num1);
                    float newnum = num / 100 * (data.m_value / 100);
                    float newnum1 = num1 / 100 * (data.m_value / 100);
                    newatt.transform.FindChild("value").GetComponent<UILabel>().text = string.Format("{0}-{1} +({2}-{3})", num, num1, Mathf.CeilToInt(newnum), Mathf.CeilToInt(newnum1));
                }
                else
                {
                    // Single values use the same formula. 250 with m_value 2000 gives ceil(2.5 *
                    // 20) = 50, shown as "250 + (50)".
                    string newnum = string.Format("+ ({0})", Mathf.CeilToInt(float.Parse(attr[1]) / 100 * (data.m_value / 100)));
                    newatt.transform.FindChild("value").GetComponent<UILabel>().text = string.Format("{0} {1}", attr[1], newnum);
                }
            }
            // These cached costs are what IncreaseCallBack and UseBind check.
            m_strongNum.text = data.m_num.ToString();
            m_moneyNum.text = data.m_coin.ToString();
            m_NeedCoin = data.m_coin;
            m_NeedItemnum = data.m_num;
            m_NeedItem = data.m_itemid;
            m_LevelLimit = data.m_strong_limit;
            ItemDef def = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(data.m_itemid);
            if (def != null)
            {
                mstrongName.text = def.m_name;
            }
            // The colour compares the cost with bound coins only; IncreaseCallBack's check also
            // accepts the normal balance.
            if (data.m_coin > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin)
            { 
                m_moneyNum.color = Color.red;
            }
            else
            {
                m_moneyNum.color = Color.green;
            }
            // The colour uses the combined count from both packages, the same rule as UseBind.
            int itemNum = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(m_NeedItem, (int)ProtoNetWorkMessage.ItemPackageEnum.ITEM_PACKAGE);
            int bindnum = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(m_NeedItem, (int)ProtoNetWorkMessage.ItemPackageEnum.ITEM_PACKAGE_BIND);
            if (data.m_num > itemNum+bindnum)
            {
                m_strongNum.color = Color.red;
            }
            else
            {
                m_strongNum.color = Color.green;
            }

        }
        else//已经满级了
        {
            // No cost row for the next level is handled as maximum level. The cached costs are
            // zeroed, which makes IncreaseCallBack's level-limit check stop any request, and only
            // the current-attribute labels are filled.
            m_NeedCoin = 0;
            m_NeedItemnum = 0;
            m_NeedItem = 0;
            m_LevelLimit = 0;
            for (int i = 0; i < BaseAttribute.Count; i++)
            {
                UILabel att = m_oldAttribute[i];
                att.gameObject.SetActive(true);
                string[] attr = BaseAttribute[i].Split(':');
                att.text = attr[0];
                if (BaseStrongAttribute.Count > i)
                {
                    string strongAttr = BaseStrongAttribute.Find(x => x.Split(':')[0].Equals(att.text));
                    att.transform.FindChild("value").GetComponent<UILabel>().text = string.Format("{0} +({1})", attr[1], strongAttr.Split(':')[1]);
                }
                else
                {
                    att.transform.FindChild("value").GetComponent<UILabel>().text = attr[1];
                }
            }
        }
    }

    /// <summary>
    /// A null item clears every label, hides the attribute rows, disables the icon collider and
    /// shows mShowLabel in place of mUseObject. A non-null item resets the labels first and then
    /// lets Calculate fill the attributes and costs.
    /// </summary>
    private void EquipIntensifyItemChange(Item _item)
    {
        if (_item == null)
        {
            m_CurrentItem = null;
            m_EquipIcon.spriteName = string.Empty;
            m_qua.spriteName = string.Empty;
            m_name.text = string.Empty;
            m_occ.text = string.Empty;

            m_strengLevel.text = string.Empty;
            m_level.text = string.Empty;

            m_oldAttribute.ForEach(x => x.gameObject.SetActive(false));
            m_newAttribute.ForEach(x => x.gameObject.SetActive(false));

            m_oddsValue.text = "0%";
            m_strongNum.text = string.Empty;
            m_moneyNum.text = string.Empty;
            m_Bind.SetActive(false);
            m_level.gameObject.SetActive(false);
            if (m_box != null)
            {
                m_box.enabled = false;
            }
            mUseObject.SetActive(false);
            mShowLabel.SetActive(true);
        }
        else
        {
            m_CurrentItem = _item;
            // The bind mark is hidden first so one from a previous item does not remain; only Bind
            // == 1 turns it back on below.
            m_Bind.SetActive(false);

            m_EquipIcon.spriteName = _item.Icon;
            m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_CurrentItem.Quality);

            m_name.text = _item.Name;
            // Strong level 0 or below shows no text; "3" shows "+3".
            if (int.Parse(_item.StrongLevel) <= 0)
            {
                m_strengLevel.text = string.Empty;
            }
            else
            {
                m_strengLevel.text = "+" + _item.StrongLevel;
            }
            m_level.text = _item.EquipLevel.ToString();
            m_level.gameObject.SetActive(true);
            m_oldAttribute.ForEach(x => x.gameObject.SetActive(false));
            m_newAttribute.ForEach(x => x.gameObject.SetActive(false));
            m_oddsValue.text = "0%";
            m_strongNum.text = string.Empty;
            m_moneyNum.text = string.Empty;
            m_occ.text = SingleInstance.SingleInstance<Helpers>.instance.GetOccupationString(m_CurrentItem.UseCareer);
            mUseObject.SetActive(true);
            mShowLabel.SetActive(false);
            if (m_CurrentItem.Bind == 1)
            {
                m_Bind.SetActive(true);
            }
            // Calculate runs after the item and labels are set, because it reads m_CurrentItem and
            // overwrites the rate and cost labels reset above.
            Calculate();
            // The collider is created on first use, sized from the icon's localSize, and is only
            // re-enabled on later calls.
            if (m_box == null)
            {
                m_box = m_EquipIcon.gameObject.AddComponent<BoxCollider>();
                m_box.size = m_EquipIcon.localSize;
            }
            else
            {
                m_box.enabled = true;
            }
        }


    }

    /// <summary>
    /// A result of 0 is failure: it plays the failure sound and effect and redraws the current
    /// item. Any other result is success: it plays the success effect, finds the item among
    /// equipped items and then in the package, applies the new bind state and attributes from list,
    /// redraws, and raises three refresh events.
    /// </summary>
    private void EquipIntensifyResult(int result, int bind, IList<ProtoNetWorkMessage.properity> list)
    {

        // Hides the effect parent that was switched on when the request was sent.
        mEffectPos.SetActive(false);
        ParticleRenderQueue render = null;
        if (result.Equals(0))
        {
            AudioPlayHelper.PlaySFX((int)SOUND.UI_STRENGTH_FAILURE);
            doudou = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("ui_qianghuashibai", 1f);
            // ParticleRenderQueue is added only when the effect object does not already carry one.
            render = doudou.gameObject.GetComponent<ParticleRenderQueue>();
            if (render == null)
            {
                render = doudou.gameObject.AddComponent<ParticleRenderQueue>();
            }
            doudou.transform.parent = mEffectPostwo.transform;
            doudou.transform.localPosition = Vector3.zero;
            doudou.AutoRemoveActive();
            // Re-runs the display and Calculate for the same item object.
            EquipIntensifyItemChange(m_CurrentItem);
        }
        else
        {
            //强化成功的特效
            AudioPlayHelper.PlaySFX((int)SOUND.UI_STRENGTH_SUCCESS);
            doudou = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("ui-qianghuachenggong", 1f);
            render = doudou.gameObject.GetComponent<ParticleRenderQueue>();
            if (render == null)
            {
                render = doudou.gameObject.AddComponent<ParticleRenderQueue>();
            }
            doudou.transform.parent = mEffectPostwo.transform;
            doudou.transform.localPosition = Vector3.zero;
            doudou.AutoRemoveActive();

            //bind :0 非绑定，1 绑定
            Item item = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMentItemByID(m_CurrentItem.ID);

            if (item == null)
            {
                item = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageItemByID(m_CurrentItem.ID);
                if (item != null)
                {
                    item.Bind = bind;
                    item.ChangeBaseStrongAttribute(list, result);
                }
            }
            else
            {
                item.Bind = bind;
                item.ChangeBaseStrongAttribute(list, result);
                EquipIntensifyItemChange(item);
            }

            // Redraws with the item found; if the ID is in neither list, item is null and the
            // panel returns to its no-selection state.
            EquipIntensifyItemChange(item);
            // These events go out after the local item and panel have been updated.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerBagList);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipIntensifyRef);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WeaponIntensifyResult);
        }
    }

}
