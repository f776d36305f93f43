/*
 * Holds the special-offer package state and item list as a singleton, and turns each write to
 * Bought into UI events for the button, the panel and the grids.
 */
using SingleInstance;
using System.Collections.Generic;

/// <summary>
/// 特价礼包数据
/// </summary>
public class OnePayData : SingleInstance<OnePayData>
{
    int m_nBought;
    /// <summary>
    /// 特价礼包数据
    /// </summary>
    public List<OnePayItem> m_list;

    public OnePayData()
    {
        m_list = new List<OnePayItem>();
    }

    public int Bought
    {
        get
        {
            return m_nBought;
        }
        set
        {
            // The value is stored before the events fire, so handlers that read Bought see the new
            // value. Every assignment raises events, even an unchanged one, and values other than
            // 0, 1 and 2 are stored without any event.
            m_nBought = value;

            switch (m_nBought)
            {
                case 0:
                    UIEventManager.instance.OnEvent(UIEventEnum.CloseOnePayButton);
                    //关闭按钮
                    break;
                case 1:
                    UIEventManager.instance.OnEvent(UIEventEnum.OnePayShow);
                    //开启，显示物品 按钮为领取
                    break;
                // State 2 lays out grids again, tells pay buttons to refresh (OnPayButton.Ref
                // hides itself for 2) and closes UIOnePay.
                case 2:
                    UIEventManager.instance.OnEvent(UIEventEnum.Ref_Grid,0);
                    UIEventManager.instance.OnEvent(UIEventEnum.CloseOnePayButton);
                    //开启，物品消失，显示已领取的时候关闭按钮
                    UIManager.instance.CloseUI<UIOnePay>(PanelShowStyle.Nomal);

                    break;

            }

        }
    }
    public class OnePayItem
    {
        public int m_itemID;

        public int m_number;

    }
}
