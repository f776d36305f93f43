/*
 * Switches the hunt window between its hunt, vault and exchange panels on the TreasueHunt_Show
 * event. Init turns on the chosen panel, turns off the other two and calls Init(true) on the
 * chosen one. The subscription lasts from Awake to OnDestroy, so any code can change the panel by
 * firing the event with a Treasure_UIType.
 */
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

/// <summary>
/// 寻宝
/// </summary>
public class TreasureHunt : MonoBehaviour
{
    [SerializeField]
    private UITreasure m_treasuePanel;
    [SerializeField]
    private UIBag m_bagPanel;
    [SerializeField]
    private UIRedeem m_redeemPanel;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Treasure_UIType>(UIEventEnum.TreasueHunt_Show, Init);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Treasure_UIType>(UIEventEnum.TreasueHunt_Show, Init);
    }

    /// <summary>
    /// A value outside the three cases changes nothing and leaves the current panel shown.
    /// </summary>
    private void Init(Treasure_UIType t)
    {
        switch (t)
        {
            case Treasure_UIType.Treasure:
                m_treasuePanel.gameObject.SetActive(true);
                m_bagPanel.gameObject.SetActive(false);
                m_redeemPanel.gameObject.SetActive(false);
                m_treasuePanel.Init(true);
                break;
            case Treasure_UIType.Bag:
                m_treasuePanel.gameObject.SetActive(false);
                m_bagPanel.gameObject.SetActive(true);
                m_redeemPanel.gameObject.SetActive(false);
                m_bagPanel.Init(true);
                // UIBag also answers this event by going back to page 1 and refilling its slots,
                // so the vault is refreshed a second time after Init(true).
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TresueHunt_BagShow);
                break;
            case Treasure_UIType.Redeem:
                m_treasuePanel.gameObject.SetActive(false);
                m_bagPanel.gameObject.SetActive(false);
                m_redeemPanel.gameObject.SetActive(true);
                m_redeemPanel.Init(true);
                break;
        }
    }

    public void CloseBtnCallBack()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UITreasureHunt>(PanelShowStyle.Nomal);
    }
}
