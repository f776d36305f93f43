/*
 * Shows a list of task rewards for one task type. SevenDaysTargetRewardPanel takes a list of
 * SevenactiveData and, on Init or on the SevenDaysRewardRefresh event, gives each entry to a
 * SevenDaysTargetRewardItem. Each item styles itself from its entry's prize state, updates its
 * condition text when a matching progress event arrives, and on click sends a claim request to the
 * server. The button stays disabled until the item is refreshed again or ReceivePrizeFail is
 * called.
 */
using ProtoNetWorkMessage;

using System.Collections.Generic;

using UnityEngine;

public class SevenDaysTargetRewardItem : MonoBehaviour
{
    #region member variable
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_condition;
    [SerializeField]
    private UIButton m_button;
    [SerializeField]
    private UISprite m_buttonSprite;
    [SerializeField]
    private UILabel m_prize;
    [SerializeField]
    private Color m_topNormal;
    [SerializeField]
    private Color m_bottomNormal;
    [SerializeField]
    private Color m_outlineNormal;
    [SerializeField]
    private Color m_topDisabled;
    [SerializeField]
    private Color m_bottomDisabled;
    [SerializeField]
    private Color m_outlineDisabled;
    [SerializeField]
    private Color m_normal;
    [SerializeField]
    private Color m_disabled;
    [SerializeField]
    private GameObject m_yetReceive;
    [SerializeField]
    private SpriteArray m_array;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<Prop> m_prop;

    /// <summary>
    /// Entry shown by this row. ButtonOnClick reads its def without checking it, so a click assumes
    /// Init received an entry with a def.
    /// </summary>
    private SevenactiveData m_data;
    #endregion

    #region private function
    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysRewardProgressRefresh, ProgressRefresh);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysRewardProgressRefresh, ProgressRefresh);
    }

    /// <summary>
    /// Only the row whose def id matches the event id rewrites its text. The text comes from des,
    /// which reads the entry's current progress.
    /// </summary>
    private void ProgressRefresh(int id)
    {
        if(gameObject.activeInHierarchy == false)
        {
            return;
        }

        if(m_data != null && m_data.def != null && id == m_data.def.m_id)
        {
            m_condition.text = m_data.des;
        }
    }
    #endregion

    #region public fucntion
    public void Init(SevenactiveData data)
    {
        m_data = data;

        // With a null entry or def the row is still activated by the final SetActive, but it keeps
        // whatever it showed before.
        if(m_data != null && m_data.def != null)
        {
            m_condition.text = m_data.des;

            // Reward slots are sized from the entry's prop count. Extra slots are Reset rather
            // than left with old props.
            Helpers.Constitute(ref m_prop, m_data.props.Count, true);
            for (int i = 0; i < m_prop.Count; i++ )
            {
                if(i < m_data.props.Count)
                {
                    m_prop[i].Set(m_data.props[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }
            m_grid.repositionNow = true;

            // Not shows the unreached icon and a disabled claim button. Can shows the reached icon
            // and an enabled button. Yet hides the button and shows the already-received marker.
            // Any other state leaves the previous styling in place.
            switch (m_data.prizeState)
            {
                case ActivityPrizeState_Type.Not:
                    {
                        m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedIcon];
                        m_condition.gradientTop = m_topDisabled;
                        m_condition.gradientBottom = m_bottomDisabled;
                        m_condition.effectColor = m_outlineDisabled;
                        m_button.gameObject.SetActive(true);
                        m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                        m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                        m_prize.text = Helpers.Language(730010);
                        m_prize.color = m_disabled;
                        Disabled();
                        m_yetReceive.SetActive(false);
                    }
                    break;
                case ActivityPrizeState_Type.Can:
                    {
                        m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                        m_condition.gradientTop = m_topNormal;
                        m_condition.gradientBottom = m_bottomNormal;
                        m_condition.effectColor = m_outlineNormal;
                        m_button.gameObject.SetActive(true);
                        m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                        m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];
                        m_prize.text = Helpers.Language(730009);
                        m_prize.color = m_normal;
                        Normal();
                        m_yetReceive.SetActive(false);
                    }
                    break;
                case ActivityPrizeState_Type.Yet:
                    {
                        m_icon.spriteName = m_array[UIRewardActivitySprite.PrizeReachIcon];
                        m_condition.gradientTop = m_topNormal;
                        m_condition.gradientBottom = m_bottomNormal;
                        m_condition.effectColor = m_outlineNormal;
                        // In the Yet case, the button label and colour are not set, because the
                        // button itself is hidden.
                        m_button.gameObject.SetActive(false);
                        m_yetReceive.SetActive(true);
                    }
                    break;
            }
        }

        gameObject.SetActive(true);
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Re-enables the claim button that ButtonOnClick disabled, so the player can try again after
    /// the server refuses.
    /// </summary>
    public void ReceivePrizeFail()
    {
        Normal();
    }

    /// <summary>
    /// A locked day only shows the unlock tip. If GetSeverDaysTarget returns null, nothing happens
    /// at all.
    /// </summary>
    public void ButtonOnClick()
    {
        SevenDaysTargetData day = SingleInstance<SevenDaysTargetDataManager>.instance.GetSeverDaysTarget(m_data.def.m_day);

        if (day != null)
        {
            if (day.unlock == false)
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_SevenDaysTarget_UnlockTips));

                return;
            }

            // The request is sent only when BagIsFull reports the bag can take these props.
            if (Helpers.BagIsFull(m_data.props, true) == false)
            {
                c2gs_receive_awards send = new c2gs_receive_awards();
                send.id = m_data.def.m_id;
                SingleInstance<MapServer>.instance.Send(send, GameCode.cmd_c2gs_receive_awards);

                // The button is disabled right after sending, which blocks repeat claims until a
                // refresh or ReceivePrizeFail.
                Disabled();
            }
        }
    }

    private void Normal()
    {
        m_button.isEnabled = true;
    }

    private void Disabled()
    {
        m_button.isEnabled = false;
    }
    #endregion
}

/// <summary>
/// Holds the task list for the selected tab and rebuilds its rows whenever SevenDaysRewardRefresh
/// fires while the panel is visible.
/// </summary>
public class SevenDaysTargetRewardPanel : MonoBehaviour
{
    #region member variable
    [SerializeField]
    private UIPanel m_panel;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<SevenDaysTargetRewardItem> m_prizes;

    private List<SevenactiveData> m_data;
    #endregion

    #region private function
    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysRewardRefresh, Refresh);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysRewardRefresh, Refresh);
    }
    #endregion

    #region public function
    /// <summary>
    /// The panel is activated before Refresh because Refresh returns early while inactive. A null
    /// list leaves the rows and scroll position untouched.
    /// </summary>
    public void Init(List<SevenactiveData> data)
    {
        gameObject.SetActive(true);

        m_data = data;

        if(m_data != null)
        {
            Refresh();

            if(m_panel != null)
            {
                // The scroll view is reset to its origin. The SpringPanel target is zeroed too, so
                // an ongoing spring does not pull the view back to the old offset.
                m_panel.transform.localPosition = Vector3.zero;
                m_panel.clipOffset = Vector2.zero;

                SpringPanel sp = m_panel.GetComponent<SpringPanel>();
                if(sp != null)
                {
                    sp.target = Vector3.zero;
                }
            }
        }
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Skipping while hidden means events received in the background are not applied. The next Init
    /// rebuilds everything.
    /// </summary>
    private void Refresh()
    {
        if(gameObject.activeInHierarchy == false)
        {
            return;
        }

        Helpers.Constitute(ref m_prizes, m_data.Count, true);
        for (int i = 0; i < m_prizes.Count; i++)
        {
            if(i < m_data.Count)
            {
                m_prizes[i].Init(m_data[i]);
            }
            else
            {
                m_prizes[i].UnInit();
            }
        }
        m_grid.repositionNow = true;
    }

    /// <summary>
    /// Public entry point for a rebuild; it behaves exactly like the event-driven Refresh.
    /// </summary>
    public void StateChange()
    {
        Refresh();
    }
    #endregion
}
