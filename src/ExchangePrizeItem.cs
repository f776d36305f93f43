/*
 * Shows one exchange row: the props to hand in with their amounts, the reward props placed after
 * them, a progress label, and an exchange button driven by the prize state. Awake caches the
 * grid's starting position, so each Init places both groups from the same base. A click follows
 * the same path as in ActivityPrizeItem: a BagIsFull check, then the claim request, with the
 * button disabled until ReceivePrizeFail or the next Init.
 */
using SingleInstance;
using UnityEngine;
using System.Collections.Generic;
using UIInterfaces;

public class ExchangePrizeItem : PrizeItem<ExchangeActivityData, ExchangePrizeData>
{
    // 预制UIButton对象
    [SerializeField]
    private UIButton m_button;

    // 按钮背景
    [SerializeField]
    private UISprite m_buttonSprite;

    // 按钮文本
    [SerializeField]
    private UILabel m_buttonText;

    // 显示区域
    [SerializeField]
    private Transform m_exchange;

    // 格子对象
    [SerializeField]
    private UIGrid m_exchangeGrid;

    // 已经领取
    [SerializeField]
    private GameObject m_yetReceive;

    // 精灵数组
    [SerializeField]
    private SpriteArray m_array;

    // 文本类
    [SerializeField]
    private UILabel m_label;

    // 正常颜色
    [SerializeField]
    private Color m_normal;

    // 禁用颜色
    [SerializeField]
    private Color m_disabled;

    // 兑换属性数组对象
    [SerializeField]
    private List<Prop> m_exchangeProp;

    // 格子对象
    [SerializeField]
    private UIGrid m_grid;

    // 属性数组对象
    [SerializeField]
    private List<Prop> m_prop;

    [SerializeField]
    private Vector3 m_offset = Vector3.zero;

    /// <summary>
    /// Set once in Awake from m_exchangeGrid's position and never changed, so repeated Init calls
    /// do not add offsets on top of each other.
    /// </summary>
    private Vector3 m_position = Vector3.zero;

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        m_position = m_exchangeGrid.transform.localPosition;
    }

    public override void Init(ActivityDataBase activityData, PrizeData data)
    {
        base.Init(activityData, data);
        if (m_data != null)
        {
            Helpers.Constitute(ref m_exchangeProp, m_data.exchange.Count, true);
            for (int i = 0; i < m_exchangeProp.Count; i++)
            {
                if (i < m_data.exchange.Count)
                {
                    m_exchangeProp[i].Set(m_data.exchange[i]);
                    // Each hand-in prop also has its number text rewritten from number0 and number
                    // through one format string.
                    m_exchangeProp[i].number.text = string.Format(Helpers.Language(760018), m_data.exchange[i].number0, m_data.exchange[i].number);
                }
                else
                {
                    m_exchangeProp[i].Reset();
                }
            }
            // After this, the exchange area is placed from the cached base. With 3 hand-in props,
            // cellWidth 100 and scale 1, it sits offset.x + 250 to the right. The reward grid then
            // goes offset.x plus half its own cell width further, so m_offset counts twice for it.
            m_exchangeGrid.repositionNow = true;

            // 设置显示区域位置
            m_exchange.localPosition = m_position + m_offset + Vector3.right * m_exchangeGrid.transform.localScale.x * (m_data.exchange.Count * m_exchangeGrid.cellWidth - m_exchangeGrid.cellWidth * 0.5f);

            // 设置格子对象位置
            m_grid.transform.localPosition = m_exchange.localPosition + m_offset + Vector3.right * m_grid.transform.localScale.x * (m_grid.cellWidth * 0.5f);

            // Reward props are filled the same way, with any extra entries reset.
            Helpers.Constitute(ref m_prop, m_data.props.Count, true);
            for (int i = 0; i < m_prop.Count; i++)
            {
                if (i < m_data.props.Count)
                {
                    m_prop[i].Set(m_data.props[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }
            m_grid.repositionNow = true;

            // Not leaves the button visible but disabled, Can enables it, and Yet hides it and
            // shows the claimed marker.
            switch (m_data.prizeState)
            {
                case ActivityPrizeState_Type.Not: //条件不满足
                    m_button.gameObject.SetActive(true);
                    m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                    m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                    m_buttonText.text = Helpers.Language(730010);
                    m_buttonText.color = m_disabled;

                    Disabled();

                    m_yetReceive.SetActive(false);
                    break;
                case ActivityPrizeState_Type.Can: //条件满足，可领取
                    m_button.gameObject.SetActive(true);
                    m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];
                    m_buttonText.text = Helpers.Language(901313);
                    m_buttonText.color = m_normal;

                    Normal();

                    m_yetReceive.SetActive(false);
                    break;
                case ActivityPrizeState_Type.Yet: //已经领取
                    m_button.gameObject.SetActive(false);
                    m_yetReceive.SetActive(true);
                    break;
            }
            // The progress label is written in every state, from current and count.
            m_label.text = string.Format(Helpers.Language(760018), m_data.current, m_data.count);
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the row; panels call this for rows beyond the data's prize count.
    /// </summary>
    public override void UnInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 领取奖励失败
    /// </summary>
    public void ReceivePrizeFail()
    {
        Normal();
    }

    public void ButtonOnClick()
    {
        // Same request as a plain reward claim: the activity id, with this row's prizeIndex as
        // order.
        if (!Helpers.BagIsFull(m_data.props, true))
        {
            ProtoNetWorkMessage.c2gs_get_active_award message = new ProtoNetWorkMessage.c2gs_get_active_award();
            message.id = activityId;
            message.order = prizeIndex;
            SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_active_award);

            // 临时禁用按钮
            // 领取失败解禁
            // 领取成功刷新时可以判定
            Disabled();
        }
    }

    private void Normal()
    {
        // 启用按钮
        m_button.isEnabled = true;
    }

    private void Disabled()
    {
        // 禁用按钮
        m_button.isEnabled = false;
    }
}
