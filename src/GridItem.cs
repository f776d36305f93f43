/*
 * One equipment slot in the grid. SetData either fills its icon, quality frame, strengthen level,
 * equip level and bind marker from an Item, or blanks them for null, then sets the worn markers
 * from the flag. A click raises EquipIntensifyItemChange with the slot's item, unless that item is
 * below level 10.
 */
using UnityEngine;
using System;
using SingleInstance;

public class GridItem : MonoBehaviour {
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_qua;
    [SerializeField]
    private UISprite m_equip;
    [SerializeField]
    private UISprite m_xiushi;
    [SerializeField]
    private UILabel m_strangLevel;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_levelLabel;

    [SerializeField]
    private GameObject m_bind;

    [SerializeField]
    private GameObject m_canUp;

    /// <summary>
    /// Public because EquipIntensifyRight reads it to find and select slots.
    /// </summary>
    public Item m_item;

    void Start() {
        // Registered in Start, so a slot reacts to clicks only after its first frame.
        UIEventListener.Get(gameObject).onClick = ItemCallBack;
    }

    public void SetData(Item _item, bool _isEquip) {
        if (_item == null) {
            m_item = _item;
            m_icon.spriteName = string.Empty;
            m_qua.spriteName = string.Empty;
            m_strangLevel.text = string.Empty;
            // The level holder is hidden rather than blanked; m_equip and m_canUp are set below
            // from the flag.
            m_level.gameObject.SetActive(false);
            m_levelLabel.text = string.Empty;
            m_bind.SetActive(false);
        }
        else {
            m_item = _item;
            m_icon.spriteName = m_item.Icon;
            m_qua.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(m_item.Quality);
            // StrongLevel is a string, so it is parsed: "3" shows "+3", and "0" shows nothing.
            if (int.Parse(m_item.StrongLevel) > 0) {
                m_strangLevel.text = "+" + m_item.StrongLevel;
            }
            else {
                m_strangLevel.text = string.Empty;
            }
            m_level.gameObject.SetActive(true);
            m_levelLabel.text = m_item.EquipLevel.ToString();
            // The bind marker is only switched on here, for Bind equal to 1.
            if (m_item.Bind == 1) {
                m_bind.SetActive(true);
            }

        }
        if (_isEquip) {
            m_equip.gameObject.SetActive(true);
            //是否佩戴的装备
            EquipMent[] equips = SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_equips;
            // The can-upgrade marker comes from the first worn slot holding an Equal item; the
            // loop stops at that match.
            for (int i = 0; i < equips.Length; i++) {
                if (equips[i] == null || equips[i].m_Item == null) {
                    continue;
                }
                if (equips[i].m_Item.Equals(m_item)) {
                    m_canUp.SetActive(equips[i].IsCanIncrease);
                    break;
                }
            }
        }
        else {
            m_equip.gameObject.SetActive(false);
            m_canUp.SetActive(false);
        }

    }

    private void ItemCallBack(GameObject sender) {
        // Empty slots pass this check and raise null, which hides the selection marker; items
        // below level 10 only post language string 70042.
        if (m_item != null && m_item.EquipLevel < 10) {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(70042));
            return ;
        }
        SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipIntensifyItemChange, m_item);
    }
}
