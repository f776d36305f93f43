public enum ITEM_TYPE
{
    /// <summary>
    /// NONE is 0, so a field that was never set reads as NONE; ALL_ITEM at 12 is a filter choice
    /// and not a real item kind.
    /// </summary>
    NONE        = 0,
    NORMAL_ITEM = 1,   // 普通物品
    GEM_ITEM  = 2,	//宝石类
    EQUIP_ITEM  = 3,   // 装备
    EXPEND_ITEM = 4,   // 戒指项链
    DRUG_ITEM   = 5,   // 药水
    TASK_ITEM   = 6,   // 任务物品
    CHEST_ITEM  = 7,   // 宝箱等物品
    COIN_ITEM   = 8,   // 金钱
    HONOR_ITEM  = 9,   // 功勋
    VALUE_ITEM  = 10,  // 复合材料
    SUMMON_ITEM  = 11,  // 召唤书
    ALL_ITEM    = 12,  // 全部
    MONSTERCARD_ITEM = 13,
    // Filter choices no item has: excluding both keeps every item (characterEquipPanel's ALL tab).
    ALL_EQUIP_ITEM = 14,
    ALL_GEM_ITEM = 15,
}
