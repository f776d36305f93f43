/*
 * Reward icon cell: Init stores a VipAward, fills the icon, quality frame and count, and activates
 * the cell, while Reset hides it. Clicking opens the goods tips for the award's Item.
 */
using UnityEngine;
using SingleInstance;

public class VIPRewardItem : MonoBehaviour
{
    //图标
    [SerializeField]
    UISprite m_icon;
    //品质
    [SerializeField]
    UISprite m_quality;
    //数量
    [SerializeField]
    UILabel m_number;

    //数据
    private VipAward m_data;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = ShowItemTips;
    }

    public void ShowItemTips(GameObject go)
    {
        // Nothing opens before Init has been given an award, or after Init(null).
        if (m_data == null)
            return;
        SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_data.item,false);
    }

    public void Init(VipAward data)
    {
        m_data = data;
        // With null data the cell is still activated, keeping its previous sprites and text.
        if(data!=null)
        {
            m_icon.spriteName = m_data.itemRes;
            m_quality.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(m_data.quality);
            m_number.text = m_data.number.ToString();
        }

        gameObject.SetActive(true);
    }

    public void Reset()
    {
        gameObject.SetActive(false);
    }
}
