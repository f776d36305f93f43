/*
 * Shows the current login gift reward and lets the player claim it. Refresh runs on GiftShow, and
 * on LoginGiftStateChange while the panel is visible. It fetches the activity of
 * ActivityManager.giftType, picks the first unclaimed prize, updates the title and texts, and sets
 * the button label and enablement. It also restarts RefreshPrize to fill the prop icons.
 * ButtonOnClick closes the panel when the prize is not yet reachable, or sends a claim when it can
 * be taken.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;

public class Gift : MonoBehaviour
{
    [SerializeField]
    private GameObject m_loginTitle;

    [SerializeField]
    private GameObject m_levelTitle;

    [SerializeField]
    private UILabel m_tips;

    [SerializeField]
    private UILabel m_content;

    [SerializeField]
    private GameObject m_child;

    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    private List<Prop> m_prop;

    [SerializeField]
    private UIButton m_button;

    [SerializeField]
    private UILabel m_rewardText;

    private PrizeData m_prizeData;

    private RewardActivityDataBase m_activityData;

    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.GiftShow, Init);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.LoginGiftStateChange, ChangeState);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.GiftShow, Init);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.LoginGiftStateChange, ChangeState);
    }

    private void Init()
    {
        Refresh();
    }

    private void ChangeState()
    {
        // State changes are ignored while the panel is hidden; the next GiftShow refreshes it
        // instead.
        if (base.gameObject.activeInHierarchy)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        m_activityData = (SingleInstance<ActivityManager>.instance.GetActivity(SingleInstance<ActivityManager>.instance.giftType) as RewardActivityDataBase);
        if (m_activityData != null)
        {
            // Picks the first prize not yet claimed, or the last one if all are claimed. States
            // Yet, Can, Not pick index 1, and Yet, Yet, Yet pick index 2. An empty prize list
            // leaves m_prizeData as it was.
            for (int i = 0; i < m_activityData.prize.Count; i++)
            {
                if (m_activityData.prize[i].prizeState != ActivityPrizeState_Type.Yet || i + 1 == m_activityData.prize.Count)
                {
                    m_prizeData = m_activityData.prize[i];
                    break;
                }
            }
            StopCoroutine("RefreshPrize");
            StartCoroutine("RefreshPrize");
            // Only LoginGift sets titles and texts; for other types the labels keep what they
            // showed.
            switch (m_activityData.type)
            {
                case Activity_Type.LoginGift:
                    {
                        m_loginTitle.SetActive(true);
                        m_levelTitle.SetActive(false);
                        LoginGiftActivityData loginGiftActivityData = m_activityData as LoginGiftActivityData;
                        m_tips.text = string.Format(loginGiftActivityData.content, loginGiftActivityData.loginNum);
                        m_content.text = string.Format(m_prizeData.conditionDes, m_prizeData.condition);
                        break;
                    }
            }
            if (m_prizeData != null)
            {
                // Enabled first, so a button disabled by an earlier claim becomes usable again
                // unless the refreshed state is Yet.
                m_button.isEnabled = true;
                switch (m_prizeData.prizeState)
                {
                    case ActivityPrizeState_Type.Not:
                        m_rewardText.text = Helpers.Language(10070);
                        break;
                    case ActivityPrizeState_Type.Can:
                        m_rewardText.text = Helpers.Language(80034);
                        break;
                    case ActivityPrizeState_Type.Yet:
                        m_rewardText.text = Helpers.Language(70131);
                        m_button.isEnabled = false;
                        break;
                }
            }
        }
    }

    private IEnumerator RefreshPrize()
    {
        if (m_prizeData != null)
        {
            m_child.SetActive(false);
            // The container stays hidden while one slot is set per frame; after the loop the grid
            // is repositioned and shown. Slots beyond the prize's props are reset.
            Helpers.Constitute(ref m_prop, m_prizeData.props.Count, false);
            for (int i = 0; i < m_prop.Count; i++)
            {
                yield return 0;
                if (i < m_prizeData.props.Count)
                {
                    m_prop[i].Set(m_prizeData.props[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }
            m_grid.Reposition();
            m_child.SetActive(true);
        }
    }

    public void ButtonOnClick()
    {
        if (m_activityData != null && m_prizeData != null)
        {
            // Not closes the panel, Can claims, and Yet does nothing.
            switch (m_prizeData.prizeState)
            {
                case ActivityPrizeState_Type.Not:
                    ExitOnClick();
                    break;
                case ActivityPrizeState_Type.Can:
                    // The claim is sent only when Helpers.BagIsFull returns false for these props.
                    // The button is then disabled until a later refresh.
                    if (!Helpers.BagIsFull(m_prizeData.props, true))
                    {
                        ProtoNetWorkMessage.c2gs_get_active_award c2gs_get_active_award = new ProtoNetWorkMessage.c2gs_get_active_award();
                        c2gs_get_active_award.id = m_activityData.id;
                        c2gs_get_active_award.order = m_prizeData.prizeIndex;
                        SingleInstance<MapServer>.instance.Send(c2gs_get_active_award, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);
                        m_button.isEnabled = false;
                    }
                    break;
            }
        }
    }

    public void ExitOnClick()
    {
        SingleInstance<UIManager>.instance.CloseUI<UIGift>(PanelShowStyle.Nomal);
    }
}
