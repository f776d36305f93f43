/*
 * A slot shows one item's icon, quality frame, strengthen level, equip level and bind marker, or
 * clears itself when given null. When the slot is flagged as equipped, it looks up the same item
 * in the player's equipment array and shows the can-upgrade marker from that entry. A click raises
 * two UI events, first with the held item and then with this slot's GameObject.
 */
using UnityEngine;
using Pelveto.Protobuf;
using UnityCommon;

public class EquipUpStartItem : MonoBehaviour
{
    [SerializeField]
    UISprite m_icon;        //装备图标
    [SerializeField]
    UISprite m_qua;         //品质
    [SerializeField]
    UISprite m_equip;       //装备标识
    [SerializeField]
    UISprite m_xiushi;      //修饰块

    [SerializeField]
    UILabel m_strangLevel;      //强化
    [SerializeField]
    UILabel m_level;       //装备等级
    [SerializeField]
    UILabel m_levelLabel;   //装备等级“级”
    [SerializeField]
    GameObject m_bind;      //绑定物品
    [SerializeField]
    GameObject m_canUp;     //可强化

    public Item m_item;

    void Start ()
    {
        // Plain assignment replaces any handler already on this object's onClick instead of adding
        // to it.
        UIEventListener.Get(gameObject).onClick = ItemCallBack;
    }

    public void SetData(Item _item, bool _isEquip)
    {
        // With a null item the slot shows as empty: icon, quality and labels are cleared and the
        // level and bind markers are hidden. The equip marker below is still set from _isEquip.
        if (_item == null)
        {
            m_item = _item;
            m_icon.spriteName = string.Empty;
            m_qua.spriteName = string.Empty;
            m_strangLevel.text = string.Empty;
            m_level.gameObject.SetActive(false);
            m_levelLabel.text = string.Empty;
            m_bind.SetActive(false);
        }
        else
        {
            m_item = _item;
            m_icon.spriteName = m_item.Icon;
            m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_item.Quality);
            // StrongLevel is a string parsed here, so "3" shows as "+3" and "0" shows nothing; a
            // value that is not a whole number makes int.Parse throw a FormatException.
            if (int.Parse(m_item.StrongLevel) > 0)
            {
                m_strangLevel.text = "+" + m_item.StrongLevel;
            }
            else
            {
                m_strangLevel.text = string.Empty;
            }
            
            m_level.gameObject.SetActive(true);
            m_levelLabel.text = m_item.EquipLevel.ToString();
            if (m_item.Bind == 1)
            {
                m_bind.SetActive(true);
            }
        }
        if (_isEquip)
        {
            m_equip.gameObject.SetActive(true);
            // A linear scan skips empty slots and slots with no item; the first entry whose m_Item
            // Equals this item sets the can-upgrade marker. If no entry matches, the marker keeps
            // whatever state it had before.
            EquipMent[] _equips = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_equips;
            for (int i = 0; i < _equips.Length; i++)
            {
                if (_equips[i] == null || _equips[i].m_Item == null)
                {
                    continue;
                }
                if (_equips[i].m_Item.Equals(m_item))
                {
                    m_canUp.SetActive(_equips[i].IsCanStartUp);
                    break;
                }
            }
        }
        else
        {
            m_equip.gameObject.SetActive(false);
            m_canUp.SetActive(false);
        }
    }

    /// <summary>
    /// 物品回调
    /// </summary>
    void ItemCallBack(GameObject sender)
    {
        // The item event is raised before the selection event, so handlers of the item change run
        // first.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipUpStartItemChange, m_item);

        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<GameObject>(UIEventEnum.EquipUpStartChooseChange, this.gameObject);
    }
}
