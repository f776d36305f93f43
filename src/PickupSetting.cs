/*
 * Ties nine pickup check boxes to the matching pickup flags on the shared LocallySaveFile
 * instance: DrugPickup, PropPickup, MoneyPickup, five equipment-quality flags and OtherPickup.
 * Start calls GetPickState on the SystemSettingManager, hooks one click handler to each box and
 * then draws the boxes from the flags. Unlike HangUpSettingPanel, a checked box here means its
 * flag is true. Every handler works the same way: it sets its box to the opposite of the current
 * flag and then flips the flag, so box and flag end equal.
 */
using UnityEngine;

public class PickupSetting : MonoBehaviour
{
    /// <summary>
    /// Each field is a GameObject carrying a UIToggle; it is both the click target and the box that
    /// InitPanel and the handlers set.
    /// </summary>
    [SerializeField]
    private GameObject drugToggle;
    [SerializeField]
    private GameObject matToggle;
    [SerializeField]
    private GameObject moneyToggle;
    [SerializeField]
    private GameObject equWhiteToggle;
    [SerializeField]
    private GameObject equGreenToggle;
    [SerializeField]
    private GameObject equBlueToggle;
    [SerializeField]
    private GameObject equPurpleToggle;
    [SerializeField]
    private GameObject equGoldToggle;
    [SerializeField]
    private GameObject otherToggle;

    void Start()
    {
        SingleInstance.SingleInstance<SystemSettingManager>.instance.GetPickState();
        // onClick is assigned with =, replacing any delegate already on each listener, so each box
        // calls only its own handler from this script.
        UIEventListener.Get(drugToggle).onClick = DrugToggleStatus;
        UIEventListener.Get(matToggle).onClick = MatToggleStatus;
        UIEventListener.Get(moneyToggle).onClick = MoneyToggleStatus;
        UIEventListener.Get(equWhiteToggle).onClick = EquWhiteToggleStatus;
        UIEventListener.Get(equGreenToggle).onClick = EquGreenToggleStatus;
        UIEventListener.Get(equBlueToggle).onClick = EquBlueToggleStatus;
        UIEventListener.Get(equPurpleToggle).onClick = EquPurpleToggleStatus;
        UIEventListener.Get(equGoldToggle).onClick = EquGoldToggleStatus;
        UIEventListener.Get(otherToggle).onClick = OtherToggleStatus;
        // InitPanel runs after the handlers are hooked and after GetPickState, so the boxes show
        // the flags as they stand at that point.
        InitPanel();
    }

    /// <summary>
    /// 初始化面板
    /// </summary>
    private void InitPanel()
    {
        // Flags are shown as they are, not inverted: DrugPickup true gives a checked drug box.
        drugToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.DrugPickup);
        // The materials box is bound to PropPickup.
        matToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.PropPickup);
        moneyToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.MoneyPickup);
        equWhiteToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.EquWhitePickup);
        equGreenToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGreenPickup);
        equBlueToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.EquBluePickup);
        equPurpleToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.EquPurplePickup);
        equGoldToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGoldPickup);
        otherToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.OtherPickup);
    }

    /// <summary>
    /// 药水是否拾取按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    private void DrugToggleStatus(GameObject go)
    {
        // The box is set from the old flag negated and the flag is then flipped, so both end on
        // the new value: DrugPickup true before the click gives an empty box and DrugPickup false.
        drugToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.DrugPickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.DrugPickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.DrugPickup;
    }

    /// <summary>
    /// 材料是否拾取按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    private void MatToggleStatus(GameObject go)
    {
        // Same two steps for PropPickup.
        matToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.PropPickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.PropPickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.PropPickup;
    }

    /// <summary>
    /// 金钱是否拾取按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    private void MoneyToggleStatus(GameObject go)
    {
        // Same two steps for MoneyPickup.
        moneyToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.MoneyPickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.MoneyPickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.MoneyPickup;
    }

    /// <summary>
    /// 装备白色装备是否拾取按钮
    /// </summary>
    /// <param name="go"></param>
    private void EquWhiteToggleStatus(GameObject go)
    {
        // Same two steps for EquWhitePickup.
        equWhiteToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.EquWhitePickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.EquWhitePickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.EquWhitePickup;
    }

    /// <summary>
    /// 装备绿色装备是否拾取按钮
    /// </summary>
    /// <param name="go"></param>
    private void EquGreenToggleStatus(GameObject go)
    {
        // Same two steps for EquGreenPickup.
        equGreenToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGreenPickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGreenPickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGreenPickup;
    }

    /// <summary>
    /// 装备蓝色是否拾取按钮
    /// </summary>
    /// <param name="go"></param>
    private void EquBlueToggleStatus(GameObject go)
    {
        // Same two steps for EquBluePickup.
        equBlueToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.EquBluePickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.EquBluePickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.EquBluePickup;
    }

    /// <summary>
    /// 装备的紫色是否拾取按钮
    /// </summary>
    /// <param name="go"></param>
    private void EquPurpleToggleStatus(GameObject go)
    {
        // Same two steps for EquPurplePickup.
        equPurpleToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.EquPurplePickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.EquPurplePickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.EquPurplePickup;
    }

    /// <summary>
    /// 装备金色是否拾取按钮
    /// </summary>
    /// <param name="go"></param>
    private void EquGoldToggleStatus(GameObject go)
    {
        // Same two steps for EquGoldPickup.
        equGoldToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGoldPickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGoldPickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGoldPickup;
    }

    /// <summary>
    /// 其他是否播放拾取按钮
    /// </summary>
    /// <param name="go"></param>
    private void OtherToggleStatus(GameObject go)
    {
        // Same two steps for OtherPickup.
        otherToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.OtherPickup);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.OtherPickup = !SingleInstance.SingleInstance<LocallySaveFile>.instance.OtherPickup;
    }
}
