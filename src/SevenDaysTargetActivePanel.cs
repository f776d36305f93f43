/*
 * Shows the liveness-box strip of the seven-day target screen: a title with claimed and total
 * counts, one icon per box, and the reward props and claim button of one selected box. Refresh
 * rebuilds everything from SevenDaysTargetDataManager and picks which box to show. The per-box
 * click handlers pass a box straight to ActiveRewardRefresh to switch the shown box, and
 * ButtonOnClick sends the claim request. The panel re-renders whenever
 * SevenDaysActiveReceiveReturn fires, which the manager raises after box or reward state changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using P31;


public class SevenDaysTargetActivePanel : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_titleTips;
    [SerializeField]
    private List<UILabel> m_targetActive;
    [SerializeField]
    private List<UISprite> m_icon;
    [SerializeField]
    private List<GameObject> m_effect;
    [SerializeField]
    private List<GameObject> m_state;

    [SerializeField]
    private List<Prop> m_props;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UIButton m_button;
    [SerializeField]
    private UISprite m_buttonSprite;
    [SerializeField]
    private UILabel m_prize;
    [SerializeField]
    private Color m_normal;
    [SerializeField]
    private Color m_disabled;

    [SerializeField]
    private GameObject m_yetReceive;
    [SerializeField]
    private Transform m_select;
    private SevenactiveBoxData m_boxData;


    /// <summary>
    /// Subscribing in Awake keeps the panel listening even while hidden, which is why Refresh
    /// checks activeInHierarchy first.
    /// </summary>
    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysActiveReceiveReturn, Refresh);
    }

    /// <summary>
    /// Mirrors the Awake registration so manager events stop calling into a destroyed panel.
    /// </summary>
    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysActiveReceiveReturn, Refresh);
    }

    public void OnShow()
    {
        gameObject.SetActive(true);
        Refresh();
    }

    public void OnHide()
    {
        gameObject.SetActive(false);
    }

    private void Refresh()
    {
        // Events can arrive while the panel is hidden, and skipping them is harmless because
        // OnShow calls Refresh again.
        if(!gameObject.activeInHierarchy)
        {
            return;
        }

        m_title.text = string.Format(Helpers.Language(Define.ID_SevenDaysTarget_CompleteActive), SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.activeValue, SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.count);
        m_titleTips.text = Helpers.Language(Define.ID_SevenDaysTarget_ActiveTitleTips);
        // Shifts the tips right by half the title width, so a 200-wide title moves them 100 units.
        m_titleTips.transform.localPosition = m_title.transform.localPosition + Vector3.right * m_title.width * 0.5f;

        List<SevenactiveBoxData> list = SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.activeData;

        // Index i is used in all four serialized lists, so each must hold at least as many entries
        // as activeData.
        for(int i =0; i <list.Count; i++)
        {
            m_targetActive[i].text = list[i].def.m_liveness.ToString();
            // The localized string holds semicolon-separated sprite names, one per box in order.
            m_icon[i].spriteName = Helpers.Language(Define.ID_SevenDaysTarget_ActiveIcon).Split(';')[i];
            m_effect[i].SetActive(list[i].prizeState == ActivityPrizeState_Type.Can);
            m_state[i].SetActive(list[i].prizeState == ActivityPrizeState_Type.Yet);
        }

        // Shows the first box that is still Not or Can, and falls back to the last box when every
        // box is Yet; for example, states Yet, Can, Not, Not select box 1.
        SevenactiveBoxData boxData = list[list.Count - 1];
        for(int i =0; i < list.Count; i++)
        {
            if(list[i].prizeState == ActivityPrizeState_Type.Not || list[i].prizeState == ActivityPrizeState_Type.Can)
            {
                boxData = list[i];
                break;
            }
        }

        ActiveRewardRefresh(boxData);
    }


    /// <summary>
    /// Stores the box that ButtonOnClick will claim. A null box, which GetActiveBox returns for a
    /// bad index, clears m_boxData and leaves the display unchanged, so the button then does
    /// nothing.
    /// </summary>
    private void ActiveRewardRefresh(SevenactiveBoxData boxData)
    {
        m_boxData = boxData;

        if(m_boxData != null)
        {
            m_select.position = m_icon[m_boxData.index].transform.position;
            Helpers.Constitute(ref m_props, m_boxData.props.Count, true);

            // Slots past the box's prop count are Reset so props from a previously shown box don't
            // linger.
            for(int i =0; i < m_props.Count; i++)
            {
                if(i < m_boxData.props.Count)
                {
                    m_props[i].Set(m_boxData.props[i]);
                }
                else
                {
                    m_props[i].Reset();
                }
            }
            
            // Makes NGUI's UIGrid lay out its children again on its next update.
            m_grid.repositionNow = true;

            // Not shows a disabled button, Can shows an enabled one, and Yet hides the button and
            // shows the received marker.
            switch (m_boxData.prizeState)
            {
                case ActivityPrizeState_Type.Not:
                    m_button.gameObject.SetActive(true);
                    m_button.normalSprite = "button_liaotian1-2";
                    m_buttonSprite.spriteName = "button_liaotian1-2";
                    m_prize.text = Helpers.Language(730010);
                    m_prize.color = m_disabled;

                    Disabled();
                    m_yetReceive.SetActive(false);
                    break;
                case ActivityPrizeState_Type.Can:
                    m_button.gameObject.SetActive(true);
                    m_button.normalSprite = "button_liaotian1-3";
                    m_buttonSprite.spriteName = "button_liaotian1-3";
                    m_prize.text = Helpers.Language(730009);
                    m_prize.color = m_normal;

                    Normal();
                    m_yetReceive.SetActive(false);
                    break;
                case ActivityPrizeState_Type.Yet:
                    m_button.gameObject.SetActive(false);
                    m_yetReceive.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }

    public void ButtonOnClick()
    {
        if(m_boxData != null)
        {
            if (!Helpers.BagIsFull(m_boxData.props, true))
            {
                ProtoNetWorkMessage.c2gs_receive_box_awards info = new ProtoNetWorkMessage.c2gs_receive_box_awards();
                info.id = m_boxData.def.m_id;
                SingleInstance.SingleInstance<MapServer>.instance.Send(info, ProtoNetWorkMessage.GameCode.cmd_c2gs_receive_box_awards);
                // The button stays disabled until a SevenDaysActiveReceiveReturn event re-runs
                // Refresh and sets it again from the box state.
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

    /// <summary>
    /// Each handler selects a fixed box index without re-running Refresh.
    /// </summary>
    public void ActiveOneOnClick()
    {
        ActiveRewardRefresh(SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.GetActiveBox(0));
    }

    public void ActiveTwoOnClick()
    {
        ActiveRewardRefresh(SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.GetActiveBox(1));
    }

    public void ActiveThreeOnClick()
    {
        ActiveRewardRefresh(SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.GetActiveBox(2));
    }

    public void ActiveFourOnClick()
    {
        ActiveRewardRefresh(SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.GetActiveBox(3));
    }
}
