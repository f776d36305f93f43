/*
 * Entry button for the recharge ranking panel: visible while the activity is open and hidden
 * otherwise. It follows the activity's show and close events. The grid is repositioned on every
 * change so neighbouring buttons close the gap.
 */
using UnityEngine;

public class RechargeRankingBtn : MonoBehaviour {
    [SerializeField]
    private UIGrid m_grid;

    private RechargeRankingActivityData m_data;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = BtnClickCallBack;

        UIEventManager.instance.AddEvent<RechargeRankingActivityData>(UIEventEnum.RechargeRankingShow, Open);
        UIEventManager.instance.AddEvent<RechargeRankingActivityData>(UIEventEnum.RechargeRankingClose, Close);

        m_data = ActivityManager.instance.GetActivity(Activity_Type.RechargeRanking) as RechargeRankingActivityData;

        // The subscriptions above are made only in Start, so a show event raised earlier would be
        // missed. That is why the current state is checked here directly.
        if (null != m_data && m_data.state == ActivityState_Type.Open)
        {
            Open(m_data);
        }
        else
        {
            gameObject.SetActive(false);
            m_grid.repositionNow = true;
        }
            
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<RechargeRankingActivityData>(UIEventEnum.RechargeRankingShow, Open);
        UIEventManager.instance.RemoveEvent<RechargeRankingActivityData>(UIEventEnum.RechargeRankingClose, Close);
    }

    private void Open(RechargeRankingActivityData data)
    {
        m_data = data;

        gameObject.SetActive(true);
        m_grid.repositionNow = true;
    }

    private void Close(RechargeRankingActivityData data)
    {
        m_data = data;

        gameObject.SetActive(false);
        m_grid.repositionNow = true;

        // Closing the activity also closes the ranking panel with the same style it opens with,
        // then deletes it.
        UIManager.instance.CloseUI<UIRechargeRanking>(PanelShowStyle.CenterScaleBigNomal);
        UIManager.instance.DelUI<UIRechargeRanking>();
    }

    void BtnClickCallBack(GameObject go)
    {
        UIManager.instance.OpenUI<UIRechargeRanking>(PanelShowStyle.CenterScaleBigNomal);
    }
}
