/*
 * Displays one prize package row and reports clicks back to the owning panel through the
 * ActivityEveryDay event, passing its slot index and prize data.
 */
using SingleInstance;
using UnityEngine;

public class EveryDayItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_buttonLabel;

    [SerializeField]
    private UILabel m_upLabel;

    [SerializeField]
    private UILabel m_packageName;

    [SerializeField]
    private Prop[] m_prop;

    private PrizeData m_data;
    /// <summary>
    /// Stays -1 until SetData is first called with non-null data.
    /// </summary>
    private int m_index = -1;

    public void SetData(ActivityDataBase activityData, PrizeData data, int index)
    {
        // Null data leaves the row showing whatever it had before.
        if (data == null) return;
        m_index = index;
        m_data = data;
        // Re-enabled on every call, because the claimed state disables it and rows are reused.
        m_buttonLabel.transform.parent.GetComponent<BoxCollider>().enabled = true;
        m_upLabel.text = string.Format(Helpers.Language(952352), data.param2.ToString()); 
        // Four prop slots are used; any props beyond the fourth are not shown.
        for (int i = 0; i < 4; i++)
        {
            m_prop[i].gameObject.SetActive(false);
            if (i < data.props.Count)
            {
                PropData tmpData = new PropData(data.props[i].prop.ItemID, data.props[i].number, false);
                m_prop[i].Set(tmpData);
                m_prop[i].gameObject.SetActive(true);
            }
        }
        switch (data.prizeState)
        {
            case ActivityPrizeState_Type.Not:
                // In the not-yet state the button shows the real-money price of the pay entry
                // named by param1.
                m_buttonLabel.text = string.Format(Helpers.Language(952353), SingleInstance<PayDefManager>.instance.GetDataByID(data.param1).m_realMoney.ToString());
                break;
            case ActivityPrizeState_Type.Can:
                m_buttonLabel.text = Helpers.Language(80044);
                break;
            case ActivityPrizeState_Type.Yet:
                m_buttonLabel.text = Helpers.Language(70131);
                m_buttonLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;
                break;
        }
        // Package titles use consecutive text ids by slot index.
        m_packageName.text = Helpers.Language(952301 + index);
    }
    public void OnClickCall()
    {
        SingleInstance<UIEventManager>.instance.OnEvent<int, PrizeData>(UIEventEnum.ActivityEveryDay, m_index, m_data);
    }
}
