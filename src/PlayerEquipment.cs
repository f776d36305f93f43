/*
 * Shows one equipped item's icon, quality frame and strengthen level, or an empty slot, and opens
 * the item's tips on click. Set and Reset keep the strengthen effect in step with the stored
 * item_info, keyed by its id.
 */
using SingleInstance;
using UnityEngine;

/// <summary>
/// 玩家装备
/// </summary>
public class PlayerEquipment : MonoBehaviour
{
    [SerializeField]
    private GameObject m_notEquipment;
    [SerializeField]
    private GameObject m_equipment;
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_quality;
    [SerializeField]
    private UILabel m_level;
    private ProtoNetWorkMessage.item_info m_info;

    public ProtoNetWorkMessage.item_info info { get { return m_info; } }

    /// <summary>
    /// 数据
    /// </summary>
    /// <param name="info">Info.</param>
    public void Set(ProtoNetWorkMessage.item_info info)
    {
        // Passing null only clears m_info and leaves the visuals as they were; Reset is what shows
        // the empty slot. When the item ID has no ItemDef, the empty-slot object is hidden and the
        // filled one keeps its previous state.
        m_info = info;
        if (m_info != null)
        {
            m_notEquipment.SetActive(false);

            ItemDef def = ItemDefManager.instance.GetDataByID(m_info.item_id);
            if (def != null)
            {
                m_icon.spriteName = def.m_bagicon;
                m_quality.spriteName = Helpers.instance.GetQualityIconName(def.m_quality);
                // A strengthen level of 3 shows "+3"; 0 or below shows nothing.
                m_level.text = m_info.strong_level <= 0 ? string.Empty : string.Format("+{0}", m_info.strong_level);
                EquipIntensifyEffect.instance.CheakAndAddEffect(m_info.strong_level, transform, m_info.id);

                m_equipment.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public void Reset()
    {
        // The effect is removed by the old id before m_info is cleared, because the id is gone
        // afterwards.
        if(m_info != null)
        {
            EquipIntensifyEffect.instance.RemoveEffect(m_info.id);
        }
        m_info = null;
        m_notEquipment.SetActive(true);
        m_equipment.SetActive(false);
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    public void ButtonOnClick()
    {
        // Wraps the current m_info, so the tips show whatever Set last stored.
        Item item = new Item(m_info);
        if (item != null)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).
                ShowGoodsTips(ShowGoodTipsType.SHOW_EQUIP, item, true);
        }
    }
}
