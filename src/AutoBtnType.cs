/// <summary>
/// Slot of the auto-drink panel, sent as c2gs_quick_item_change.index: 1 HP potion, 3 MP potion
/// (as AutoRealize sends them), 5 and 6 the quick keys (as UIEquipmentTipsControl sends them).
/// </summary>
public enum AutoBtnType
{
    HPBtn = 1,
    MPBtn = 3,
    ShortcutKey_1 = 5,
    ShortcutKey_2 = 6,
}
