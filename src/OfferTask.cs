/*
 * Drives the offer panel by listening on the task broadcast bus for five events and filling a
 * fixed array of item views from the task manager's offer list. Refresh copies the manager's offer
 * data into m_data, which the spend, count and button methods read and skip while it is null. A
 * refresh event fades a sprite overlay in, rebuilds the items while the overlay is opaque, then
 * fades it out. The refresh button asks for confirmation before sending a refresh request, and
 * picking an item sends an accept message and closes the panel.
 */
using System.Collections.Generic;
using SoyEngine;
using SoyEngine.Proto51;
using SoyEngine.Proto59;
using UnityEngine;



public class OfferTask : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_tips;
    [SerializeField]
    private OfferTaskItem[] m_offer;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UILabel m_star;
    [SerializeField]
    private UILabel m_buttonRefresh;
    [SerializeField]
    private UIButton m_button;
    [SerializeField]
    private UILabel m_spendValue;
    [SerializeField]
    private UISprite m_spendIcon;
    [SerializeField]
    private UISprite m_needItem1Icon;
    [SerializeField]
    private UILabel m_ownItem1Value;
    [SerializeField]
    private UISprite m_needItem2Icon;
    [SerializeField]
    private UILabel m_ownItem2Value;
    [SerializeField]
    private UISprite[] m_sprite;
    /// <summary>
    /// Offer data taken from the task manager in Refresh; it is null until the first Refresh, and
    /// the methods that read it do nothing until then.
    /// </summary>
    private OfferData m_data;

    /// <summary>
    /// Registering here puts the handlers in place before Start runs; OnDestroy removes the same
    /// five event and handler pairs, so any handler added here needs a matching removal there.
    /// </summary>
    private void Awake()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.Offer_Show, Show);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.Offer_Refresh, RefreshWithAction);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<int>(TaskBroadcast.Offer_Spend, RefreshSpend);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<Task>(TaskBroadcast.Offer_Receive, ReceiveOfferTask);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.Offer_TaskNumber, TaskNumberRefresh);
    }

    private void Start()
    {
        m_title.text = Helpers.Language(920509);
        m_buttonRefresh.text = Helpers.Language(920514);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.Offer_Show, Show);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.Offer_Refresh, RefreshWithAction);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<int>(TaskBroadcast.Offer_Spend, RefreshSpend);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<Task>(TaskBroadcast.Offer_Receive, ReceiveOfferTask);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.Offer_TaskNumber, TaskNumberRefresh);
    }

    /// <summary>
    /// Re-enables the button because a fade coroutine stopped part-way, for example by deactivating
    /// the object, would leave it disabled; the view is then rebuilt and the overlay hidden.
    /// </summary>
    private void Show()
    {
        m_button.isEnabled = true;
        Refresh();
        for (int i = 0; i < m_sprite.Length; i++)
        {
            m_sprite[i].alpha = 0;
        }
    }

    /// <summary>
    /// Pairs views with offers by index: with 3 views and 2 offers, views 0 and 1 are filled and
    /// view 2 is hidden, and offers beyond the view count are not shown. The grid is repositioned
    /// after the active set changes.
    /// </summary>
    private void Refresh()
    {
        m_data = SingleInstance.SingleInstance<TaskManager>.instance.offerData;
        List<Task> offer = SingleInstance.SingleInstance<TaskManager>.instance.offer;
        for (int i = 0; i < m_offer.Length; ++i)
        {
            if (i < offer.Count)
            {
                m_offer[i].Init(offer[i]);
            }
            else
            {
                m_offer[i].UnInit();
            }
        }
        m_grid.Reposition();
        RefreshSpend();
        TaskNumberRefresh();
    }

    private void TaskNumberRefresh()
    {
        if (m_data != null)
        {
            m_tips.text = string.Format(Helpers.Language(920507), m_data.surplusTaskNumber);
        }
    }

    /// <summary>
    /// Unity cannot start a coroutine on an inactive object, so nothing happens while hidden; Show
    /// rebuilds on the next open. Stopping by name first restarts the animation instead of running
    /// two, and the string form only stops coroutines started by the same string.
    /// </summary>
    private void RefreshWithAction()
    {
        if (gameObject.activeInHierarchy)
        {
            StopCoroutine("WithAction");
            StartCoroutine("WithAction");
        }
    }

    /// <summary>
    /// Each fade runs 20 steps of 0.025 s, about 0.5 s each way, and alpha is i*i*0.0025, a squared
    /// curve: step 1 gives 0.0025, step 10 gives 0.25 and step 20 gives 1.0. The button stays
    /// disabled for the whole sequence.
    /// </summary>
    private System.Collections.IEnumerator WithAction()
    {
        m_button.isEnabled = false;

        for (int i = 1; i <= 20; i++)
        {
            for (int j = 0; j < m_sprite.Length; j++)
            {
                m_sprite[j].alpha = i * i * 0.0025f;
            }
            yield return new WaitForSeconds(0.025f);
        }
        for (int i = 0; i < m_sprite.Length; i++)
        {
            m_sprite[i].alpha = 1;
        }
        Refresh();
        // Runs i from 20 down to 1, so alpha falls from 1.0 to 0.0025; the loop after it sets the
        // final 0.
        for (int i = 20; i > 0; i--)
        {
            for (int j = 0; j < m_sprite.Length; j++)
            {
                m_sprite[j].alpha = i * i * 0.0025f;
            }
            yield return new WaitForSeconds(0.025f);
        }
        for (int i = 0; i < m_sprite.Length; i++)
        {
            m_sprite[i].alpha = 0;
        }

        m_button.isEnabled = true;
    }

    /// <summary>
    /// Chooses the shown cost in the same order ButtonOnClick uses: item 1 if enough is owned,
    /// otherwise item 2, in green when affordable and in red when neither is. Example: owning 3 of
    /// item 1 against spend1 5 and 10 of item 2 against spend2 8 shows a green 8 with the second
    /// icon.
    /// </summary>
    private void RefreshSpend()
    {
        if (m_data != null)
        {
            m_star.text = string.Format(Helpers.Language(920513), m_data.tipsStar);

            if (m_data.ownItemValue1 >= m_data.spend1)
            {
                m_spendValue.color = Color.green;
                m_spendValue.text = m_data.spend1.ToString();
                m_spendIcon.spriteName = m_data.needItemIcon1;
            }
            else if (m_data.ownItemValue2 >= m_data.spend2)
            {
                m_spendValue.color = Color.green;
                m_spendValue.text = m_data.spend2.ToString();
                m_spendIcon.spriteName = m_data.needItemIcon2;
            }
            else
            {
                m_spendValue.color = Color.red;
                m_spendValue.text = m_data.spend2.ToString();
                m_spendIcon.spriteName = m_data.needItemIcon2;
            }

            m_needItem1Icon.spriteName = m_data.needItemIcon1;
            m_ownItem1Value.text = m_data.ownItemValue1.ToString();
            m_needItem2Icon.spriteName = m_data.needItemIcon2;
            m_ownItem2Value.text = m_data.ownItemValue2.ToString();
        }
    }

    /// <summary>
    /// Redraws only when the changed item is one of the two cost items and the panel is visible, so
    /// other item changes are ignored.
    /// </summary>
    private void RefreshSpend(int itemId)
    {
        if (m_data != null && gameObject.activeInHierarchy)
        {
            if (itemId == m_data.needItemId1 || itemId == m_data.needItemId2)
            {
                RefreshSpend();
            }
        }
    }

    /// <summary>
    /// Needs NpcManager to have a current NPC; the panel closes right after sending, without
    /// waiting for a reply.
    /// </summary>
    private void ReceiveOfferTask(Task task)
    {
        SingleInstance.SingleInstance<TaskMsg>.instance.SendAcceptTaskMsg(task, SingleInstance.SingleInstance<NpcManager>.instance.CurrentNpc.Info.m_ID
            , SingleInstance.SingleInstance<NpcManager>.instance.CurrentNpc.Info.m_configID);
        ExitOnClick();
    }

    /// <summary>
    /// Cancel only closes the hint. On confirm, refresh_type 2 is sent if item 1 suffices and
    /// refresh_type 1 if item 2 suffices; if neither suffices, this panel closes and recharge opens
    /// with the panel's type name. No local values change here.
    /// </summary>
    public void ButtonOnClick()
    {
        if (m_data != null)
        {
            if (m_data.ownItemValue1 >= m_data.spend1)
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancel, string.Format(Helpers.Language(920520), m_data.spend1), Helpers.Language(70002), () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    ProtoNetWorkMessage.c2gs_refresh_bounty_task refresh = new ProtoNetWorkMessage.c2gs_refresh_bounty_task();
                    refresh.refresh_type = 2;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(refresh, ProtoNetWorkMessage.GameCode.cmd_c2gs_refresh_bounty_task);
                });
            }
            else if (m_data.ownItemValue2 >= m_data.spend2)
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancel, string.Format(Helpers.Language(920521), m_data.spend2), Helpers.Language(70002), () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    ProtoNetWorkMessage.c2gs_refresh_bounty_task refresh = new ProtoNetWorkMessage.c2gs_refresh_bounty_task();
                    refresh.refresh_type = 1;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(refresh, ProtoNetWorkMessage.GameCode.cmd_c2gs_refresh_bounty_task);
                });
            }
            else
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancel, Helpers.Language(100016), Helpers.Language(70002), () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIOfferTask>(PanelShowStyle.Nomal);
                    SingleInstance.SingleInstance<Helpers>.instance.OpenRecharge(typeof(UIOfferTask).ToString());
                });
            }
        }
    }

    /// <summary>
    /// Also called by ReceiveOfferTask after an accept is sent.
    /// </summary>
    public void ExitOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIOfferTask>(PanelShowStyle.Nomal);
    }
}
