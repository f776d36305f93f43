/*
 * Shows the player's medal together with what its next upgrade costs, and sends the upgrade
 * request. ShowMedalPanel picks the equipped medal or, failing that, the first honor item in the
 * bag, and records its position in pos. It then fills the view with SetData, or clears it with
 * Recaver when there is no medal. SureCallBack checks each cost against the player's holdings and
 * either opens a hint panel that offers a route to get the missing resource, or sends
 * c2gs_medal_level_up. When the MedalReader event fires, Ref plays a success effect and rebuilds
 * the panel.
 */
using UnityEngine; 
using UnityCommon.DebugTools; 
using System.Collections.Generic; 
using System; 
using SingleInstance; 
using ProtoNetWorkMessage; 


/// <summary> 
/// 勋章 
/// </summary> 
public class UIMedal : MonoBehaviour 
{ 
    [SerializeField]
    protected UISprite MainMedal;
    [SerializeField]
    protected UILabel MainMedalLevel;   //当前物品等级； 
    [SerializeField]
    protected UILabel NeedLevel;       //需要物品等级 
    [SerializeField]
    protected UILabel[] NeedMaterialNum;  //材料数量 
    [SerializeField]
    protected UISprite coinSprite;

    [SerializeField]
    protected UILabel Fighting;
    [SerializeField]
    protected UILabel[] Attributes;
    [SerializeField]
    protected UILabel NowCoin;
    [SerializeField]
    protected UILabel NowHonor;
    [SerializeField]
    protected UILabel NowBlood;
    [SerializeField]
    protected UILabel order;//rank 

     [SerializeField]
    protected UILabel Name;

    /// <summary>
    /// The panel shows how many items the player holds with this item ID in NowBlood.
    /// </summary>
    private int bloodID = 47000000;
    /// <summary>
    /// Position sent with the upgrade request: 2 means the medal is equipped, 1 means it was taken
    /// from the bag. The value is set on every ShowMedalPanel call.
    /// </summary>
    private int pos = 0;

     private Item currentItem;

     private ParticleSystemBase doudou;
     private ParticleRenderQueue queue;

    void Start()
    { 
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MedalReader, Ref);
    }

    

    void OnDestroy()
    {
         
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MedalReader, Ref);
    }

    /// <summary>
    /// The equipment slot is checked before the bag, so an equipped medal always wins over any
    /// honor item held in the bag.
    /// </summary>
    public void ShowMedalPanel()
    {
        PlayerData data = SingleInstance<GameGlobalData>.instance.playerData;
        currentItem = data.m_equips.GetEquipMentItem(CommonEnum.EquipPart.Medal);
        this.pos = 2;
        if (currentItem == null)
        {
            if (data.m_items.GetPackageTypeItem(ITEM_TYPE.HONOR_ITEM).Count > 0)
            {
                // When several honor items are in the bag, only the first one in the returned list
                // is used.
                currentItem = data.m_items.GetPackageTypeItem(ITEM_TYPE.HONOR_ITEM)[0];
                this.pos = 1;
            }
           
        }
        if (currentItem == null)
        {
           Recaver();
            return;
        }
        SetData();
    }


    /// <summary>
    /// Cost checks run in a fixed order: the optional payment item, the material item, honor, then
    /// coin. Only the first shortfall produces a hint, and the method returns straight after it.
    /// The request is sent only when all four checks pass.
    /// </summary>
    public void SureCallBack()
    {
        if (currentItem == null)
        {
            return;
        }

        MedalDef dataByID = SingleInstance<MedalDefManager>.instance.GetDataByID(currentItem.ItemID);

        if (dataByID == null)
        {
            return;
        }


        // m_cost_item is read as "materialId,count;paymentId,count". For example "100,5;200,3"
        // gives medalData = ["100","5"] for the material and payMount = ["200","3"] for the
        // payment item.
        string[] pair = dataByID.m_cost_item.Split(';');
        string[] medalData = pair[0].Split(',');

        // An empty second segment means there is no payment item, so only the material, honor and
        // coin checks apply.
        if (!string.IsNullOrEmpty(pair[1]))
        {
            string[] payMount = pair[1].Split(',');
            if (SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(int.Parse(payMount[0])) < int.Parse(payMount[1]))
            {
                ItemDef itemDef = SingleInstance<ItemDefManager>.instance.GetDataByID(int.Parse(payMount[0]));
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal)
                    .SetHint(
                    HintType.TwoBtnAndTxt,
                    string.Format(SingleInstance<LanguageManager>.instance.GetValueById(90045), itemDef.m_name),
                    SingleInstance<LanguageManager>.instance.GetValueById(70002),
                    () =>
                        {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        },
                    SingleInstance<LanguageManager>.instance.GetValueById(901091),
                    () =>
                        {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            // UIGetPath reads its target from the static m_itemId, so the ID must
                            // be set before the panel opens.
                            UIGetPath.m_itemId = itemDef.m_id;
                            SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
                        }
                    );
                    return;
            }
        }

        if (SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(int.Parse(medalData[0])) < int.Parse(medalData[1]))
        {
            ItemDef itemDef = SingleInstance<ItemDefManager>.instance.GetDataByID(int.Parse(medalData[0]));
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal)
                .SetHint(
                HintType.TwoBtnAndTxt,
                string.Format(SingleInstance<LanguageManager>.instance.GetValueById(90045), itemDef.m_name),
                SingleInstance<LanguageManager>.instance.GetValueById(70002),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                SingleInstance<LanguageManager>.instance.GetValueById(901091),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    UIGetPath.m_itemId =  itemDef.m_id;
                    SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
                }
                );
            return;

        }

        // Honor is read from the main character's control info here, while the NowHonor display
        // reads playerData.m_info.
        if (MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_honor < dataByID.m_cost_honor)
        {
             SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal)
                .SetHint(
                HintType.TwoBtnAndTxt,
                string.Format(SingleInstance<LanguageManager>.instance.GetValueById(90045), SingleInstance<LanguageManager>.instance.GetValueById(80000012)),
                SingleInstance<LanguageManager>.instance.GetValueById(70002),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                SingleInstance<LanguageManager>.instance.GetValueById(901091),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    UIGetPath.m_itemId = 1;
                    SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
                }
                );

            return;
        }

        // The coin check fails only when both bound coin and regular coin are below the cost.
        // Either one covering the cost lets the request go through, e.g. cost 500 with bound 100
        // and coin 600 passes.
        if (SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin < dataByID.m_cost_coin && SingleInstance<GameGlobalData>.instance.playerData.m_coin < dataByID.m_cost_coin)
        {
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal)
               .SetHint(
               HintType.TwoBtnAndTxt,
               string.Format(SingleInstance<LanguageManager>.instance.GetValueById(90045), SingleInstance<LanguageManager>.instance.GetValueById(80000001)),
               SingleInstance<LanguageManager>.instance.GetValueById(70002),
               () =>
               {
                   SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
               },
               SingleInstance<LanguageManager>.instance.GetValueById(901091),
               () =>
               {
                   SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                   UIGetPath.m_itemId = 80000004;
                   SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
               }
               );

            return;
        }
        else
        {

            c2gs_medal_level_up up = new c2gs_medal_level_up();
            // The item instance ID is sent together with pos, so the server is told which medal to
            // upgrade and whether it is equipped or in the bag.
            up.item_id = this.currentItem.ID;
            up.pos = pos;
            SingleInstance<MapServer>.instance.Send(up, GameCode.cmd_c2gs_medal_level_up);
        }

    }


    /// <summary>
    /// All attribute rows are hidden first, and only rows that receive data are shown again, so
    /// rows left over from a previous medal never linger.
    /// </summary>
    private void SetData()
    {

        for (int i = 0; i < Attributes.Length; i++)
        {
            Attributes[i].gameObject.SetActive(false);
        }
        Name.text = SingleInstance<Helpers>.instance.GetStringByQuality(currentItem.Name, currentItem.Quality);
        MainMedal.spriteName = currentItem.Icon;
        Fighting.text = currentItem.Fighting.ToString();


        List<string> basePro = new List<string>();
        List<string> sourceRang = new List<string>();
        List<string> oldStrong = new List<string>();

        currentItem.GetBaseAttribute(ref basePro);
        currentItem.GetRandAttribute(ref sourceRang);
        currentItem.GetBaseStrongAttribute(ref oldStrong);

        for (int i = 0; i < basePro.Count; i++)
        {
            UILabel uiLabel = Attributes[i];
            string[] str = basePro[i].Split(':');
            uiLabel.text = str[0] + ":";
            if (oldStrong.Count > i)
            {
                // A strengthening bonus at the same index is appended to the value. Base
                // "Attack:120" with strengthening "Attack:30" displays as "120 +(30)".
                str[1] += string.Format(" +({0})", oldStrong[i].Split(':')[1]);
            }
            uiLabel.transform.FindChild("value").GetComponent<UILabel>().text = str[1];
            uiLabel.gameObject.SetActive(true);
        }

        for (int i = 0; i < sourceRang.Count; i++)
        {
            // Random attributes are written from slot 2 onward, after the base attribute slots.
            // One random attribute therefore fills Attributes[2], and both are shown with quality
            // 2 colouring.
            UILabel uiLabel = Attributes[i + 2];
            string[] str = sourceRang[i].Split(':');
            uiLabel.text = SingleInstance<Helpers>.instance.GetStringByQuality(str[0] + ":", 2);
            uiLabel.transform.FindChild("value").GetComponent<UILabel>().text = SingleInstance<Helpers>.instance.GetStringByQuality(str[1], 2);
            uiLabel.gameObject.SetActive(true);
        }

        NowCoin.text = SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin.ToString();
        NowHonor.text = SingleInstance<GameGlobalData>.instance.playerData.m_info.m_honor.ToString();
        NowBlood.text = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(bloodID).ToString();


        MedalDef dataByID = SingleInstance<MedalDefManager>.instance.GetDataByID(currentItem.ItemID);

        if (dataByID != null)
        {
            // Index, split or parse failures in the cost layout are logged through DebugHelper
            // rather than thrown, which leaves the cost labels partly filled.
            try
            {
                UILabel need1 = NeedMaterialNum[0];
                UILabel need2 = NeedMaterialNum[1];
                UILabel need3 = NeedMaterialNum[2];


                string[] pair = dataByID.m_cost_item.Split(';');

                // need1 first shows the coin cost with the coin icon. If a payment item exists,
                // its icon, count and colour replace these below.
                need1.text = dataByID.m_cost_coin.ToString();

                coinSprite.spriteName = "1icon_jingbi";

                // This uses the same rule as SureCallBack: red only when both bound coin and coin
                // fall short, otherwise green.
                if (SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin < dataByID.m_cost_coin && SingleInstance<GameGlobalData>.instance.playerData.m_coin < dataByID.m_cost_coin)
                {
                    need1.color = Color.red;
                }
                else
                {
                    need1.color = Color.green;
                }

                string[] medalData = pair[0].Split(',');

                if (!string.IsNullOrEmpty(pair[1]))
                {
                    coinSprite.spriteName = "Goods_jintiao001";
                    string[] payMount = pair[1].Split(',');

                    need1.text = payMount[1];
                    if (SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(int.Parse(payMount[0])) < int.Parse(payMount[1]))
                    {
                        need1.color = Color.red;
                    }
                    else
                    {
                        need1.color = Color.green;
                    }

                }

                need2.text = dataByID.m_cost_honor.ToString();
                // need3 shows only the required count of the material item, taken from the first
                // segment of m_cost_item.
                need3.text = medalData[1];


                if (MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_honor < dataByID.m_cost_honor)
                {
                    need2.color = Color.red;
                }
                else
                {
                    need2.color = Color.green;
                }



                if (SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(int.Parse(medalData[0])) < int.Parse(medalData[1]))
                {
                    need3.color = Color.red;
                }
                else
                {
                    need3.color = Color.green;
                }


                // The displayed requirement is the next level. m_level 3 is formatted into
                // language string 800000 as 4.
                string levelStr = string.Format(SingleInstance<Helpers>.instance.GetLanguageString(800000), dataByID.m_level + 1);
                NeedLevel.text = levelStr;

                order.text = "+"+dataByID.m_order.ToString();

            }
            catch (Exception ex)
            {
                DebugHelper.LogError(DebugTypeEnum.UI, ex.ToString(), true);
            }

        }



    } 



    /// <summary>
    /// Clears the medal-specific fields but still refreshes the player's coin, honor and item
    /// balances, so those stay current even with no medal.
    /// </summary>
    private void Recaver()
    {
        MainMedal.spriteName = string.Empty;
        Fighting.text = string.Empty;
        for (int i = 0; i < Attributes.Length; i++)
        {
            Attributes[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < NeedMaterialNum.Length; i++)
        {
             NeedMaterialNum[i].text = string.Empty;
        }
        NeedLevel.text = string.Empty;
        NowCoin.text = SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin.ToString();
        NowHonor.text = SingleInstance<GameGlobalData>.instance.playerData.m_info.m_honor.ToString();
        NowBlood.text = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(bloodID).ToString();

        order.text = string.Empty;
    }





     

    /// <summary>
    /// Handler for the MedalReader event, which is registered in Start and removed in OnDestroy.
    /// </summary>
    private void Ref()
    {
        doudou = SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("ui_jinjiechenggong", 1);
        // The effect is parented to this panel so it moves and hides with it. A
        // ParticleRenderQueue component is added only when the effect lacks one, so repeated plays
        // never stack duplicates.
        doudou.transform.parent = this.transform;
        queue = doudou.gameObject.GetComponent<ParticleRenderQueue>();
        if (queue == null)
        {
            queue = doudou.gameObject.AddComponent<ParticleRenderQueue>();
        }
        doudou.AutoRemoveActive();

        // The panel is rebuilt from current player data after the effect starts, so it shows the
        // medal's new level and costs.
        ShowMedalPanel();
    }

}
