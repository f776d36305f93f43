/*
 * Static shop state shared across the shop views; ShopItemData wraps one Item in the shop list.
 */
using System.Collections.Generic;
public class ShopItemData
{
    public Item m_Item;
    public ShopItemData(Item item)
    {
        m_Item = item;
    }
}
public class UIShopData : UIDataInfoBase
{
    public static int m_NpcID = 0;
    public static ShopItemPre m_CurrentShopItem = null;
    public static List<ShopItemData> m_ShopList = new List<ShopItemData>();

    /// <summary>
    /// Tab number 1 to 3, set by UIShop.OpenThis and read by ShopTop.SetShowData.
    /// </summary>
    public static byte m_CurrentType = 1;
    public static int m_CurrentNum = 0;
    public static ITEM_TYPE m_CurrentItemType = ITEM_TYPE.ALL_ITEM;
    /// <summary>
    /// Chooses the ShopTop title and is reset to NONE by the shop close button.
    /// </summary>
    public static NpcServices_Type m_NpcServericeType = NpcServices_Type.NONE;

    /// <summary>
    /// m_CurrentType values by name: an NPC's shop opens on the buy tab (1).
    /// </summary>
    public enum ShopType_Current
    {
        NPC = 1,
    }
}
