/*
 * One warehouse row. SetData shows an item's icon, quality frame, name, equip level and a price
 * from League_wareHouseDef; the state flag picks m_recover (true) or m_cost (false) and the
 * matching currency icon. Clicking the row records its id in GuildInfo.warehouse_CurrentID and
 * raises Guild_House_Cheack with its transform. Clicking the icon opens UIGoodsTips for the stored
 * Item.
 */
using UnityEngine;
using SingleInstance;

public class guildhouseItem : MonoBehaviour {
    [SerializeField]
    protected UISprite m_Icon;

    [SerializeField]
    protected UISprite m_Quality;

    [SerializeField]
    protected UISprite m_UseIcon;

    [SerializeField]
    protected UILabel m_Level;

    [SerializeField]
    protected UILabel m_ItemName;

    [SerializeField]
    protected UILabel m_Use;

    private readonly string ICON_BANGHONG = "icon_banggong";

    private readonly string ICON_ZIJIN = "1icon_bangpaizhijin";

    /// <summary>
    /// Server id of the shown entry, taken from info.id. It is the selection value that the panels
    /// compare against 0.
    /// </summary>
    private long m_ID;

    private bool b_State;

    private Item m_Item;

    void Start() {
        UIEventListener.Get(gameObject).onClick += ItemCallBack;
        UIEventListener.Get(m_Icon.gameObject).onClick += IconCallBack;
    }

    private void OnDestroy() {
        UIEventListener.Get(gameObject).onClick -= ItemCallBack;
        UIEventListener.Get(m_Icon.gameObject).onClick -= IconCallBack;
    }

    public void SetData(ProtoNetWorkMessage.item_info info, bool state) {
        b_State = state;
        if (info != null) {
            m_ID = info.id;
        }
        Item item = new Item(info);
        m_Item = item;
        if (item != null) {
            m_Icon.spriteName = item.Icon;
            m_Quality.spriteName = Helpers.instance.GetQualityIconName(item.Quality);
            // StrongLevel is a string parsed as an int. A value of 0 or less shows the name alone;
            // otherwise, e.g. 3 gives the name followed by "+3".
            m_ItemName.text = int.Parse(item.StrongLevel) <= 0 ? item.Name : (item.Name + "+" + item.StrongLevel);
            m_Level.text = item.EquipLevel.ToString();
            League_wareHouseDef def = League_wareHouseDefManager.instance.GetDataByID(item.ItemID);
            // Without a warehouse definition, m_Use keeps whatever text it had before.
            if (def != null) {
               string e = b_State ? def.m_recover.ToString() : def.m_cost.ToString();
                m_Use.text = e;
            }
        }
        m_UseIcon.spriteName = b_State ? ICON_ZIJIN : ICON_BANGHONG;
    }

    private void ItemCallBack(GameObject go) {
        GuildInfo.instance.warehouse_CurrentID = m_ID;
        UIEventManager.instance.OnEvent<UnityEngine.Transform>(UIEventEnum.Guild_House_Cheack, transform);
    }

    private void IconCallBack(GameObject go) {
        if (m_Item != null) {
            UIManager.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_Item, false);
        }
    }

}
