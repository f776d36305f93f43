/*
 * Runs the turntable panel: it lays the prize items around a circle, polls the ranking and ticket
 * counters, and animates a spin in answer to the server. A spin button click sets m_turntableType
 * and checks three things: the activity's remaining time, depot room up to 400, and the ticket
 * count. If all pass, StartLuckyTurntable sets m_turntable and sends the start request. The
 * LuckyTurntableAward event calls StartTurntable, which on success updates the expend counters and
 * tweens the pointer into the won item's sector. TweenFinish then clears m_turntable and sends the
 * end request. m_turntable therefore blocks a new spin from the start request until the award
 * fails or the spin finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LuckyTurntable : MonoBehaviour
{
    [SerializeField]
    private Transform m_pointer;
    [SerializeField]
    private TweenRotation m_tween;
    [SerializeField]
    private TweenRotation m_tweenRotation;
    /// <summary>
    /// The number of slices. 360 / m_sector is integer division, so 10 gives 36 degrees, while 7
    /// would give 51 and leave 3 degrees unused.
    /// </summary>
    [SerializeField]
    private int m_sector = 10;
    /// <summary>
    /// This value is subtracted from the target angle, so the pointer makes extra full turns; 1800
    /// is five turns.
    /// </summary>
    [SerializeField]
    private int m_angle = 1800;
    [SerializeField]
    private float m_time = 1f;
    /// <summary>
    /// The landing point is kept this many degrees away from both edges of the won sector.
    /// </summary>
    [SerializeField]
    private int m_sideLineAngle = 2;
    [SerializeField]
    private float m_radius = 120f;
    [SerializeField]
    private UILabel m_rankingTitle;
    [SerializeField]
    private UILabel m_ranking;
    [SerializeField]
    private UILabel m_surplus;
    [SerializeField]
    private UILabel m_expend;
    [SerializeField]
    private UILabel m_tenTiemButtonText;
    [SerializeField]
    private UILabel m_hundredButtonText;
    [SerializeField]
    private UILabel m_buyButtonText;
    [SerializeField]
    private List<Prop> m_items;
    /// <summary>
    /// The enum values One, Ten and Hundred also serve as the ticket requirement, the depot room
    /// needed and the expend added for each spin.
    /// </summary>
    private TurntableType m_turntableType = TurntableType.One;
    private bool m_turntable;
    private int m_sectorAngle;

    private void Awake()
    {
        // Computed once here, so changing m_sector afterwards does not change the spin angles.
        this.m_sectorAngle = 360 / this.m_sector;
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.LuckyTurntableLuckyShow, new System.Action(this.Init));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.LuckyTurntableItemRefresh, new System.Action(this.Init));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int, int, bool>(UIEventEnum.LuckyTurntableAward, new System.Action<int, int, bool>(this.StartTurntable));
    }

    /// <summary>
    /// The context menu entry lets the circular layout be previewed from the inspector.
    /// </summary>
    [ContextMenu("Excute")]
    public void Exe()
    {
        float num = 360 / this.m_sector;
        for (int i = 0; i < this.m_items.Count; i++)
        {
            // This is the slice centre in radians, shifted by 90 degrees so that angles start at
            // the top. With 36-degree slices, item 0 sits 18 degrees counterclockwise from the top
            // (108 degrees).
            float num3 = ((((i * num) + (num * 0.5f)) + 90) * Mathf.PI) / 180f;
            this.m_items[i].transform.localPosition = new Vector3(Mathf.Cos(num3) * this.m_radius, Mathf.Sin(num3) * this.m_radius, 0f);
            // The rotation uses the slice angle without the 90-degree shift, so each item tilts by
            // the same amount its position is offset from the top.
            this.m_items[i].transform.localEulerAngles = new Vector3(0f, 0f, (i * num) + (num * 0.5f));
        }
    }

    private void Init()
    {
        List<PropData> items = SingleInstance.SingleInstance<LuckyTurntableManager>.instance.items;
        // Constitute is given the server item count; the loop sets matching entries and resets any
        // extras.
        Helpers.Constitute<Prop>(ref this.m_items, items.Count, true);
        for (int i = 0; i < this.m_items.Count; i++)
        {
            if (i < items.Count)
            {
                this.m_items[i].Set(items[i]);
            }
            else
            {
                this.m_items[i].Reset();
            }
        }
        // The items are laid out again because the list may have changed length.
        this.Exe();
    }

    private IEnumerator NumberRefresh()
    {
        // Polls every quarter second while the panel is active; each label updates only if its
        // activity exists.
        while (base.gameObject.activeInHierarchy)
        {
            LuckyTurntableRankingActivityData activity = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableRanking) as LuckyTurntableRankingActivityData;
            if (activity != null)
            {
                this.m_ranking.text = activity.ranking.ToString();
            }
            LuckyTurntableActivityData data2 = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
            if (data2 != null)
            {
                this.m_surplus.text = string.Format(Helpers.Language(904046), data2.surplus);
                this.m_expend.text = string.Format(Helpers.Language(904047), data2.expend);
            }
            yield return new WaitForSeconds(0.25f);
        }
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.LuckyTurntableLuckyShow, new System.Action(this.Init));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.LuckyTurntableItemRefresh, new System.Action(this.Init));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int, int, bool>(UIEventEnum.LuckyTurntableAward, new System.Action<int, int, bool>(this.StartTurntable));
    }

    private void OnDisable()
    {
        // If a spin is pending or running when the panel hides, TweenFinish snaps the pointer,
        // clears the flag and sends the end request.
        if (this.m_turntable)
        {
            this.TweenFinish();
        }
    }

    private void OnEnable()
    {
        base.StopCoroutine("NumberRefresh");
        base.StartCoroutine("NumberRefresh");
    }

    public void BuyOnClick()
    {
        SingleInstance.SingleInstance<BuyManager>.instance.Buy(Helpers.globalVariable.m_raffle_ticket, SingleInstance.SingleInstance<LuckyTurntableManager>.instance.reelPrice, SingleInstance.SingleInstance<LuckyTurntableManager>.instance.shopId, false);
    }

    private void StartLuckyTurntable()
    {
        // While a spin is requested or running, a localized message is shown instead of sending
        // another start request.
        if (!this.m_turntable)
        {
            this.m_turntable = true;
            ProtoNetWorkMessage.c2gs_lucky_turntable_start obj2 = new ProtoNetWorkMessage.c2gs_lucky_turntable_start();
            obj2.type = (int) this.m_turntableType;
            SingleInstance.SingleInstance<MapServer>.instance.Send(obj2, ProtoNetWorkMessage.GameCode.cmd_c2gs_lucky_turntable_start);
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904056));
        }
    }

    private void StartTurntable(int itemId, int itemNum, bool isSuccess)
    {
        // On failure only the flag is cleared; no animation plays and no end request is sent.
        if (!isSuccess)
        {
            this.m_turntable = false;
        }
        else
        {
            LuckyTurntableActivityData activity = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
            if (activity != null)
            {
                // Expend grows by the spin count (1, 10 or 100), and the total is copied into the
                // count activity so both hold the same value.
                activity.expend += (int) this.m_turntableType;
                LuckyTurntableCountActivityData data2 = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableCount) as LuckyTurntableCountActivityData;
                if (data2 != null)
                {
                    data2.SetExpend(activity.expend);
                }
                this.m_surplus.text = string.Format(Helpers.Language(904046), activity.surplus);
                this.m_expend.text = string.Format(Helpers.Language(904047), activity.expend);
            }
            // If no item matches, num stays 0 and the pointer lands at minus m_angle.
            int num = 0;
            List<PropData> items = SingleInstance.SingleInstance<LuckyTurntableManager>.instance.items;
            for (int index = 0; index < items.Count; index++)
            {
                // A match needs both the id and the count to be equal; the first matching index
                // wins.
                if ((items[index].id == itemId) && (items[index].number == itemNum))
                {
                    // This is the integer Random.Range, whose upper bound is exclusive. For
                    // example, with 36-degree sectors, a 2-degree margin and index 3, the range is
                    // 110 to 141.
                    num = Random.Range((index * this.m_sectorAngle) + this.m_sideLineAngle, ((index * this.m_sectorAngle) + this.m_sectorAngle) - this.m_sideLineAngle);
                    break;
                }
            }
            // The old tween component is removed so the new one starts cleanly from the pointer's
            // current angle.
            if (this.m_tweenRotation != null)
            {
                UnityEngine.Object.Destroy(this.m_tweenRotation);
            }
            this.m_tweenRotation = this.m_pointer.gameObject.AddComponent<TweenRotation>();
            this.m_tweenRotation.from = new Vector3(0f, 0f, this.m_pointer.transform.localEulerAngles.z);
            // The target lies far below the current angle; for example, num 120 with m_angle 1800
            // gives -1680.
            this.m_tweenRotation.to = new Vector3(0f, 0f, (float) (num - this.m_angle));
            this.m_tweenRotation.duration = this.m_time;
            this.m_tweenRotation.method = UITweener.Method.EaseInOut;
            // The easing curve is copied from the tween set in the inspector.
            this.m_tweenRotation.animationCurve = this.m_tween.animationCurve;
            this.m_tweenRotation.callWhenFinished = "TweenFinish";
            this.m_tweenRotation.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.TweenFinish)));
            this.m_tweenRotation.Play(true);
        }
    }

    private void TweenFinish()
    {
        this.m_turntable = false;
        if (this.m_tweenRotation != null)
        {
            // The pointer snaps to the final angle before the tween is destroyed, so it holds that
            // angle even when the spin is cut short through OnDisable.
            this.m_pointer.transform.localEulerAngles = this.m_tweenRotation.to;
            UnityEngine.Object.Destroy(this.m_tweenRotation);
        }
        // The end request is sent even when no tween existed, such as when the panel hides while
        // waiting for the award.
        ProtoNetWorkMessage.c2gs_lucky_turntable_end obj2 = new ProtoNetWorkMessage.c2gs_lucky_turntable_end();
        SingleInstance.SingleInstance<MapServer>.instance.Send(obj2, ProtoNetWorkMessage.GameCode.cmd_c2gs_lucky_turntable_end);
    }

    public void TurntableHundredTimeOnClick()
    {
        this.m_turntableType = TurntableType.Hundred;
        LuckyTurntableActivityData activity = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
        // An expired activity refuses the spin; when the activity is missing, this check is
        // skipped.
        if ((activity != null) && ((activity.endTime - Helpers.serverTime) <= 0L))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904057));
        }
        else if ((SingleInstance.SingleInstance<LuckyTurntableManager>.instance.depot.Count + 100) > 400)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904062));
        }
        else
        {
            int pileNumber = Helpers.GetPileNumber(Helpers.globalVariable.m_raffle_ticket);
            // Fewer than 100 tickets opens a two-button hint whose confirm button closes it and
            // buys tickets at reelPrice from shopId.
            if (pileNumber >= 100)
            {
                this.StartLuckyTurntable();
            }
            else
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Double, Helpers.Language(904055), Helpers.Language(70002), delegate {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), delegate {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    SingleInstance.SingleInstance<BuyManager>.instance.Buy(Helpers.globalVariable.m_raffle_ticket, SingleInstance.SingleInstance<LuckyTurntableManager>.instance.reelPrice, SingleInstance.SingleInstance<LuckyTurntableManager>.instance.shopId, false);
                });
            }
        }
    }

    public void TurntableOneTimeOnClick()
    {
        // The same checks as the hundred-spin handler, but needing 1 ticket and 1 depot slot.
        this.m_turntableType = TurntableType.One;
        LuckyTurntableActivityData activity = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
        if ((activity != null) && ((activity.endTime - Helpers.serverTime) <= 0L))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904057));
        }
        else if ((SingleInstance.SingleInstance<LuckyTurntableManager>.instance.depot.Count + 1) > 400)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904062));
        }
        else
        {
            int pileNumber = Helpers.GetPileNumber(Helpers.globalVariable.m_raffle_ticket);
            if (pileNumber >= 1)
            {
                this.StartLuckyTurntable();
            }
            else
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Double, Helpers.Language(904055), Helpers.Language(70002), delegate {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), delegate {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    SingleInstance.SingleInstance<BuyManager>.instance.Buy(Helpers.globalVariable.m_raffle_ticket, SingleInstance.SingleInstance<LuckyTurntableManager>.instance.reelPrice, SingleInstance.SingleInstance<LuckyTurntableManager>.instance.shopId, false);
                });
            }
        }
    }

    public void TurntableTenTimeOnClick()
    {
        // The same checks as the hundred-spin handler, but needing 10 tickets and 10 depot slots.
        this.m_turntableType = TurntableType.Ten;
        LuckyTurntableActivityData activity = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
        if ((activity != null) && ((activity.endTime - Helpers.serverTime) <= 0L))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904057));
        }
        else if ((SingleInstance.SingleInstance<LuckyTurntableManager>.instance.depot.Count + 10) > 400)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904062));
        }
        else
        {
            int pileNumber = Helpers.GetPileNumber(Helpers.globalVariable.m_raffle_ticket);
            if (pileNumber >= 10)
            {
                this.StartLuckyTurntable();
            }
            else
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Double, Helpers.Language(904055), Helpers.Language(70002), delegate {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), delegate {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    SingleInstance.SingleInstance<BuyManager>.instance.Buy(Helpers.globalVariable.m_raffle_ticket, SingleInstance.SingleInstance<LuckyTurntableManager>.instance.reelPrice, SingleInstance.SingleInstance<LuckyTurntableManager>.instance.shopId, false);
                });
            }
        }
    }

    private void Start()
    {
        // The fixed labels are localized once at Start.
        this.m_rankingTitle.text = Helpers.Language(904045);
        this.m_tenTiemButtonText.text = Helpers.Language(904049);
        this.m_hundredButtonText.text = Helpers.Language(904050);
        this.m_buyButtonText.text = Helpers.Language(904054);
    }

    private enum TurntableType
    {
        One = 1,
        Ten = 10,
        Hundred = 100
    }
}
