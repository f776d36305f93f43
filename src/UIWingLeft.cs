/*
 * Left side of the wing panel: it shows the current wing's model, stats, level, money, upgrade
 * cost and training progress, and handles the upgrade button. Ref loads the definition, fills
 * every widget and stores the cost items in itemsID and nums. LevelUp relies on those values and
 * on m_def from the last Ref, checking player level, coin, items and last stage in that order
 * before sending the training request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityCommon;
using ProtoNetWorkMessage;

public class UIWingLeft : UIWingInfo
{
    [SerializeField]
    private UILabel m_coin;
    [SerializeField]
    private UILabel m_gold;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_nameBack;
    [SerializeField]
    private UISprite m_level;
    [SerializeField]
    private UILabel m_need1;
    [SerializeField]
    private UILabel m_need2;
    [SerializeField]
    private UILabel m_need3;
    [SerializeField]
    private UIProgressBar m_bar;
    [SerializeField]
    private UILabel m_per;
    [SerializeField]
    private GameObject m_effect;
    [SerializeField]
    private UILabel m_tips;

    /// <summary>
    /// Original position of m_need2, kept so SetNeed can put the coin line back after moving it.
    /// </summary>
    private Vector3 m_vec;
    /// <summary>
    /// Two cost-item slots paired by index with nums; unused slots hold id 0 and count 0.
    /// </summary>
    private int[] itemsID = new int[2];
    private int[] nums = new int[2];
    private Dictionary<int, int> m_costItemDic = new Dictionary<int, int>();
    private WingDef m_def;

    void Awake()
    {
        m_vec = m_need2.gameObject.transform.localPosition;
    }

    public void Ref(int id)
    {
        m_def = WingDefManager.instance.GetDataByID(id);
        if (m_def == null)
        {
            return;
        }
        SetWing(m_def);
        SetMoney();
        m_name.text = LanguageManager.instance.GetValueById(m_def.m_name);
        m_nameBack.text = LanguageManager.instance.GetValueById(m_def.m_name);
        SetNeed(m_def);
        SetBar(m_def);
        SetLevel(m_level, m_def.m_level);
        // The upgrade effect starts on and is switched off when coin or items fall short, when the
        // wing is at its last stage, or when the player's level is below m_use_level. SetNeed must
        // run before this, since the item check reads its slots.
        m_effect.SetActive(true);
        if (m_def.m_cost_coin > GameGlobalData.instance.playerData.m_bindCoin)
        {
            m_effect.SetActive(false);
        }
        else if (nums[0] > UIHelper.GetItemNumber(itemsID[0]) || nums[1] > UIHelper.GetItemNumber(itemsID[1]))
        {
            m_effect.SetActive(false);
        }
        else if (m_def.m_next_id == 0)
        {
            m_effect.SetActive(false);
        }

        if (m_def.m_use_level > Helpers.playerInfo.m_level)
        {
            m_effect.SetActive(false);
        }

        // The level tip is visible only while the player's level is below the wing's m_use_level,
        // and its text is formatted with that level.
        m_tips.gameObject.SetActive(m_def.m_use_level > Helpers.playerInfo.m_level);

        if (m_def.m_use_level > Helpers.playerInfo.m_level)
        {
            m_tips.text = string.Format(Helpers.Language(70503), m_def.m_use_level);
        }
    }

    private void SetMoney()
    {
        m_coin.text = UIHelper.GetCoin(false);
        m_gold.text = UIHelper.GetGold(false);
    }

    private void SetNeed(WingDef def)
    {
        // Both slots are reset before reading this wing's item cost.
        itemsID[0] = 0;
        nums[0] = 0;
        itemsID[1] = 0;
        nums[1] = 0;
        // m_cost_item is read as ';'-separated "id,count" entries placed into slots by position,
        // so "5001,3;5002,1" gives itemsID {5001, 5002} and nums {3, 1}. Empty entries are
        // skipped.
        if (!string.IsNullOrEmpty(def.m_cost_item))
        {
            char ch = ';';
            char ch2 = ',';
            string[] strArray = def.m_cost_item.Split(ch);
            for (int i = 0; i < strArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(strArray[i]))
                {
                    string[] strArray2 = strArray[i].Split(ch2);
                    itemsID[i] = int.Parse(strArray2[0]);
                    nums[i] = int.Parse(strArray2[1]);
                }
            }
        }
        int num2 = def.m_cost_coin;
        // With no first item, the coin line takes the first item's place and both item lines are
        // hidden. Otherwise the coin line returns to its saved position.
        if (itemsID[0] == 0)
        {
            m_need2.transform.localPosition = m_need1.transform.localPosition;
            m_need1.gameObject.SetActive(false);
            m_need3.gameObject.SetActive(false);
        }
        else
        {
            m_need2.transform.localPosition = m_vec;
            m_need1.gameObject.SetActive(true);
            m_need1.text = UIHelper.GetItem(itemsID[0], nums[0]);
            if (itemsID[1] != 0)
            {
                m_need3.gameObject.SetActive(true);
                m_need3.text = UIHelper.GetItem(itemsID[1], nums[1]);
            }
            else
            {
                m_need3.gameObject.SetActive(false);
            }
        }
        m_need2.text = Helpers.Language(40007) + "X" + UIHelper.GetEnoughCoin(num2);
    }

    private void SetBar(WingDef def)
    {
        // A next id of 0 means the last stage, shown as a full bar and "MAX". Otherwise progress
        // is m_wingLevelValue over m_level_pray, so 40 of 100 shows 0.4 and "40/100".
        if (def.m_next_id == 0)
        {
            m_bar.value = 1;
            m_per.text = "MAX";
        }
        else
        {
            m_bar.value = GameGlobalData.instance.playerData.m_wingLevelValue * 1.0f / def.m_level_pray;
            m_per.text = GameGlobalData.instance.playerData.m_wingLevelValue + "/" + def.m_level_pray;
        }
      
    }

    public void LevelUp()
    {
        if (m_def.m_use_level > Helpers.playerInfo.m_level)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage,string.Format(Helpers.Language(70502),m_def.m_use_level));
            return;
        }

        // When coin is short, a two-button hint appears whose second button opens UIGetPath for
        // item 80000004.
        if (m_def.m_cost_coin > GameGlobalData.instance.playerData.m_bindCoin)
        {
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.JustConfirmCancel, string.Format(LanguageManager.instance.GetValueById(90045), LanguageManager.instance.GetValueById(80000001)), LanguageManager.instance.GetValueById(70002), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, LanguageManager.instance.GetValueById(901091), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                UIGetPath.m_itemId = 80000004;
                UIManager.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
            });
            return;
        }

        // Unused slots hold count 0, so they never fail this check for a non-negative held amount.
        // When both items fall short, only the first one is reported.
        if (nums[0] > UIHelper.GetItemNumber(itemsID[0]) || nums[1] > UIHelper.GetItemNumber(itemsID[1]))
        {
            string str = LanguageManager.instance.GetValueById(90045);
            if (nums[0] > UIHelper.GetItemNumber(itemsID[0]))
            {
                ItemDef idef = ItemDefManager.instance.GetDataByID(itemsID[0]);
                str = string.Format(str, idef.m_name);
                UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.JustConfirmCancel, str, LanguageManager.instance.GetValueById(70002), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, LanguageManager.instance.GetValueById(901091), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    UIGetPath.m_itemId = itemsID[0];
                    UIManager.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
                });
            }
            else
            {
                ItemDef idef = ItemDefManager.instance.GetDataByID(itemsID[1]);
                str = string.Format(str, idef.m_name);
                UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.JustConfirmCancel, str, LanguageManager.instance.GetValueById(70002), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, LanguageManager.instance.GetValueById(901091), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    UIGetPath.m_itemId = itemsID[1];
                    UIManager.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
                });
            }
        }
        else if (m_def.m_next_id == 0)
        {
            UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(900049));
        }
        else
        {
            // Reached only when every check passes; no fields are set on the request.
            c2gs_wing_train tarin = new c2gs_wing_train();
            MapServer.instance.Send(tarin, GameCode.cmd_c2gs_wing_train);
        }
    }

}
