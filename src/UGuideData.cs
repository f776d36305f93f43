using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;

/// <summary>
/// One tutorial step as the overlay (Guide) draws it, taken from its GuideDef row.
/// </summary>
public class GuideGroup
{
    public readonly int Index;
    public readonly int Next;
    public readonly string Pos;
    public readonly int Alpha;
    public readonly float OffsetX;
    public readonly float OffsetY;
    public readonly int BoxType;
    public readonly int BoxWidth;
    public readonly int BoxHight;
    public readonly int Desc;

    public GuideGroup(GuideDef def)
    {
        Index = def.m_index;
        Next = def.m_next;
        Pos = def.m_pos;
        Alpha = def.m_alpha;
        OffsetX = def.m_offsetX;
        OffsetY = def.m_offsetY;
        BoxType = def.m_boxType;
        BoxWidth = def.m_boxSizeWidth;
        BoxHight = def.m_boxSizeHight;
        Desc = def.m_desc;
    }
}

/// <summary>
/// Tutorial state. The steps are the GuideDef rows, keyed by m_index and chained through m_next;
/// a row with a trigger type (GuideTriggerType) waits for that trigger with its m_trigger id (a
/// task id) instead of following at once. The step shown is CurrentIndex / CurrentGuideGroup; the
/// Guide overlay (prefab UI/Guide under the centre anchor, drawn by the guide camera) shows it on
/// TriggerNextGuide. Finished steps are kept in OverGuideDic (value: already told to the server)
/// and sent with c2gs_new_handler_guide by SendMessage. Rows of type 2 make the fly guide, which
/// shows the fly-shoes button once per login while the player walks.
/// </summary>
public class UGuideData : SingleInstance.SingleInstance<UGuideData>
{
    private const int FlyGuideType = 2;

    private int m_currentIndex;
    private GuideGroup m_currentGuideGroup;
    private bool m_isGuideIng;
    private bool m_isFlyGuideTager;
    private int m_flyGuideNum;
    private int m_payCount;
    private int m_rebateCount;
    private Dictionary<int, bool> m_overGuideDic = new Dictionary<int, bool>();
    private GameObject m_guide;

    public int CurrentIndex
    {
        get { return m_currentIndex; }
        set { m_currentIndex = value; }
    }

    public GuideGroup CurrentGuideGroup
    {
        get { return m_currentGuideGroup; }
        set { m_currentGuideGroup = value; }
    }

    public bool IsGuideIng
    {
        get { return m_isGuideIng; }
    }

    public bool IsFlyGuideTager
    {
        get { return m_isFlyGuideTager; }
    }

    /// <summary>
    /// Index of the fly guide's row (the first row of type 2), 0 when there is none.
    /// </summary>
    public int FlyGuideIndex
    {
        get
        {
            foreach (GuideDef def in SingleInstance.SingleInstance<GuideDefManager>.instance.data.Values)
            {
                if (def.m_type == FlyGuideType)
                {
                    return def.m_index;
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// Times the fly guide was shown since the role logged in.
    /// </summary>
    public int FlyGuideNum
    {
        get { return m_flyGuideNum; }
        set { m_flyGuideNum = value; }
    }

    public Dictionary<int, bool> OverGuideDic
    {
        get { return m_overGuideDic; }
    }

    public int Pay_Count
    {
        get { return m_payCount; }
    }

    public int Rebate_Count
    {
        get { return m_rebateCount; }
    }

    /// <summary>
    /// Top-ups and rebate the rebate step (step 2) announces.
    /// </summary>
    public void PayRebate(int payCount, int rebateCount)
    {
        m_payCount = payCount;
        m_rebateCount = rebateCount;
    }

    /// <summary>
    /// With no current step, shows step CurrentIndex; otherwise moves on to the current step's next
    /// one. A next step of 0, one already finished or one that waits for its own trigger ends the
    /// chain here.
    /// </summary>
    public void TriggerGuide()
    {
        if (m_currentGuideGroup == null)
        {
            Show(SingleInstance.SingleInstance<GuideDefManager>.instance.GetDataByID(m_currentIndex));
            return;
        }
        GuideDef next = SingleInstance.SingleInstance<GuideDefManager>.instance.GetDataByID(m_currentGuideGroup.Next);
        if (next != null && next.m_triggerType == 0 && !m_overGuideDic.ContainsKey(next.m_index))
        {
            Show(next);
        }
        else
        {
            HideGuide();
        }
    }

    /// <summary>
    /// Starts the unfinished step that waits for this trigger and id, unless a step is showing.
    /// </summary>
    public void TriggerGuide(GuideTriggerType type, int id)
    {
        if (m_isGuideIng)
        {
            return;
        }
        foreach (GuideDef def in SingleInstance.SingleInstance<GuideDefManager>.instance.data.Values)
        {
            if (def.m_triggerType == (int)type && def.m_trigger == id && !m_overGuideDic.ContainsKey(def.m_index))
            {
                Show(def);
                return;
            }
        }
    }

    /// <summary>
    /// Shows the fly guide while the player walks, once per login and only when no step is showing.
    /// </summary>
    public void TriggerFluGuide()
    {
        if (m_isGuideIng || m_flyGuideNum > 0)
        {
            return;
        }
        GuideDef def = SingleInstance.SingleInstance<GuideDefManager>.instance.GetDataByID(FlyGuideIndex);
        if (def != null)
        {
            m_flyGuideNum++;
            Show(def);
            m_isFlyGuideTager = true;
        }
    }

    /// <summary>
    /// Ends the step showing: it is marked finished (the fly guide is not, it may come again on a
    /// later login) and the overlay is put away. CurrentGuideGroup stays, so TriggerGuide can go
    /// on to its next step.
    /// </summary>
    public void OverGuide()
    {
        if (!m_isGuideIng)
        {
            return;
        }
        if (!m_isFlyGuideTager && !m_overGuideDic.ContainsKey(m_currentIndex))
        {
            m_overGuideDic.Add(m_currentIndex, false);
        }
        m_isGuideIng = false;
        m_isFlyGuideTager = false;
        HideGuide();
    }

    /// <summary>
    /// Tells the server the finished steps it has not heard of yet, one c2gs_new_handler_guide
    /// each; sent immediately, as this runs when the connection is about to close.
    /// </summary>
    public void SendMessage()
    {
        List<int> send = new List<int>();
        foreach (KeyValuePair<int, bool> over in m_overGuideDic)
        {
            if (!over.Value)
            {
                send.Add(over.Key);
            }
        }
        foreach (int index in send)
        {
            c2gs_new_handler_guide msg = new c2gs_new_handler_guide();
            msg.guide_id = index;
            SingleInstance.SingleInstance<MapServer>.instance.ImmediatelySend(msg, GameCode.cmd_c2gs_new_handler_guide);
            m_overGuideDic[index] = true;
        }
    }

    private void Show(GuideDef def)
    {
        if (def == null)
        {
            HideGuide();
            return;
        }
        m_currentIndex = def.m_index;
        m_currentGuideGroup = new GuideGroup(def);
        m_isGuideIng = true;
        m_isFlyGuideTager = false;
        if (m_guide == null)
        {
            m_guide = Object.Instantiate(Resources.Load("UI/Guide")) as GameObject;
            m_guide.transform.parent = SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.Center;
            m_guide.transform.localScale = Vector3.one;
        }
        m_guide.SetActive(true);
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.CheakGuideCamera(true);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TriggerNextGuide);
    }

    private void HideGuide()
    {
        m_isGuideIng = false;
        m_isFlyGuideTager = false;
        if (m_guide != null)
        {
            m_guide.SetActive(false);
        }
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.CheakGuideCamera(false);
    }
}
