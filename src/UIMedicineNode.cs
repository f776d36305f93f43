/*
 * One selectable row in a medicine list. SetNode fills it from an Item and the summed inventory
 * count. A click broadcasts Medicine_Select, so every row returns to the unselected background
 * before this one marks itself selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMedicineNode : MonoBehaviour {

    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_medicineName;
    [SerializeField]
    private UILabel m_medicineDes;
    [SerializeField]
    private UILabel m_medicineNum;
    [SerializeField]
    private UISprite m_bg;
    private Item m_info;

    void Awake()
    {
        // Each live node subscribes to both broadcasts, so a Set_Medicine message fills every node
        // with the same item.
        UIEventListener.Get(gameObject).onClick = OnSelecte;
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent<Item>(SettingBroadcast.Medicine_Select, CloseSelect);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent<Item>(SettingBroadcast.Set_Medicine, SetNode);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent<Item>(SettingBroadcast.Medicine_Select, CloseSelect);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent<Item>(SettingBroadcast.Set_Medicine, SetNode);
    }

    public void SetNode(Item item)
    {
        if (m_icon != null)
        {
            m_icon.spriteName = item.Icon;
        }
        m_medicineDes.text = item.Description;
        m_medicineName.text = item.Name;
        // Totals every inventory stack with that item ID; for example, stacks of 20 and 5 show 25.
        m_medicineNum.text = GetPileNumber(item.ItemID).ToString();
        m_info = item;
        m_bg.spriteName = "1fra_yizu2";
    }

    public void OnSelecte(GameObject go = null)
    {
        // This broadcast also reaches this node's own CloseSelect, so the selected background is
        // set afterwards. m_info is null if SetNode has not run yet.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<Item>(SettingBroadcast.Medicine_Select, m_info);
        m_bg.spriteName = "1fra_yizu1";
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.Close_Medicine);
    } 

    private void CloseSelect(Item item)
    {
        m_bg.spriteName = "1fra_yizu2";
    }

    int GetPileNumber(int ID)
    {
        int numi = 0;
        List<Item> invenIdItem = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(ID);
        // A null lookup counts as zero.
        if (invenIdItem != null)
        {
            for (int i = 0; i < invenIdItem.Count; i++)
            {
                numi += invenIdItem[i].number;
            }
        }
        return numi;
    }
}
