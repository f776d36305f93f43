/*
 * Shows or hides the hunt entry button as the hunt activity opens and closes, and sends the init
 * request when the button is clicked. Open and Close come from activity events, and Start checks
 * the activity once itself. Each change asks m_grid to reposition so the other buttons close the
 * gap. While the button is active and has activity data, a coroutine keeps the reminder marker in
 * step with whether the vault holds anything.
 */
using UnityEngine;
using SingleInstance;
using System.Collections;
using ProtoNetWorkMessage;

/// <summary>
/// 寻宝按钮
/// </summary>
public class TreasureHuntButton : MonoBehaviour
{
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private GameObject m_reminder;

    private TreasureHuntActivityData m_data = null;

    private void Start()
    {
        UIEventListener.Get(gameObject).onClick = BtnClickCallBack;
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<TreasureHuntActivityData>(UIEventEnum.TreasueHuntActivityShow, Open);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<TreasureHuntActivityData>(UIEventEnum.TreasueHuntActivityClose, Close);
        // 初始化的时候已经加载过活动,所以活动开启的事件广播收不到了, 需要 手动开启
        m_data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.TreasureHunt) as TreasureHuntActivityData;
        // With no activity, or any state other than Open, the button is hidden.
        if (m_data != null && m_data.state == ActivityState_Type.Open)
        {
            Open(m_data);
        }
        else
        {
            gameObject.SetActive(false);
            m_grid.repositionNow = true;
        }
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<TreasureHuntActivityData>(UIEventEnum.TreasueHuntActivityShow, Open);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<TreasureHuntActivityData>(UIEventEnum.TreasueHuntActivityClose, Close);
    }

    private void Open(TreasureHuntActivityData data)
    {
        this.m_data = data;
        gameObject.SetActive(true);
        m_grid.repositionNow = true;
    }

    private void Close(TreasureHuntActivityData data)
    {
        this.m_data = data;
        gameObject.SetActive(false);
        m_grid.repositionNow = true;
        // Closing the activity also closes the hunt window and deletes it through UIManager.
        UIManager.instance.CloseUI<UITreasureHunt>(PanelShowStyle.CenterScaleBigNomal);
        UIManager.instance.DelUI<UITreasureHunt>();
    }

    private void OnEnable()
    {
        // Stopping first keeps only one OnUpdate running when the object is enabled again; the
        // name-based calls let StopCoroutine find a coroutine that was started by name.
        StopCoroutine("OnUpdate");
        StartCoroutine("OnUpdate");
    }

    private IEnumerator OnUpdate()
    {
        while (gameObject.activeInHierarchy)
        {
            if (m_data != null && m_reminder.activeSelf != (TreasureHuntManager.instance.TreasureBag.Count > 0))
            {
                m_reminder.SetActive(TreasureHuntManager.instance.TreasureBag.Count > 0);
            }
            yield return new WaitForSeconds(0.25f);
        }
    }

    private void BtnClickCallBack(GameObject go)
    {
        MapServer.instance.Send(new c2gs_treasure_hunt_init(), GameCode.cmd_c2gs_treasure_hunt_init);
    }
}
