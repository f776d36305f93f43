/*
 * Runs the result panel shown when a purgatory run ends in success. It subscribes to the
 * PurgatorySuccessInit UI event for its lifetime, and Init fills the reward slots, the grade label
 * and the next-step text from CurrentPurgatoryData for normal runs or from EndlessPurgatoryManager
 * for team runs. Init then arms a countdown, made of m_autoSend and a server-time stamp, which
 * Update reads every frame to show a tip and, once it reaches zero, to call NextOnClick or
 * LeaveOnClick for the player. The buttons and the countdown all branch on
 * EndlessPurgatoryManager.resultType, and leaving sends a leave-map request, closes the panel and
 * sets the matching unloading lifecycle.
 */
using UnityEngine;
using System;
using SingleInstance;
using Scene;
using RoleAutoAction;

/// <summary>
/// 轮回结束.
/// </summary>
public class PurgatorySuccess : MonoBehaviour
{
    /// <summary> 离开文本. </summary>
    [SerializeField] private UILabel m_leave;

    /// <summary> 网格. </summary>
    [SerializeField] private UIGrid m_grid;

    /// <summary> 道具. </summary>
    [SerializeField] private Prop[] m_prop;

    /// <summary> 提示. </summary>
    [SerializeField] private UILabel m_tips;

    /// <summary> 下一个. </summary>
    [SerializeField] private UILabel m_next;

    /// <summary> 未完毕颜色. </summary>
    [SerializeField] private Color m_unComplete;

    /// <summary> 完毕颜色. </summary>
    [SerializeField] private Color m_complete;

    /// <summary> 星级. </summary>
    [SerializeField] private UILabel m_star;

    /// <summary> 时间. </summary>
    private long m_time;

    /// <summary> 自动发送. </summary>
    private bool m_autoSend;

    /// <summary> 启动. </summary>
    private void Awake()
    {
        // Subscribed here and removed in OnDestroy, so Init runs each time UIPurgatorySuccess
        // raises PurgatorySuccessInit, both after its resource loads and on every Show.
        UIEventManager.instance.AddEvent(UIEventEnum.PurgatorySuccessInit, Init);
    }

    /// <summary> 初始化. </summary>
    private void Start()
    {
        m_leave.text = Helpers.Language(400022);
    }

    /// <summary> 结束. </summary>
    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatorySuccessInit, Init);
    }

    /// <summary> 初始化. </summary>
    private void Init()
    {
        AudioPlayHelper.PlaySFX(3401);

        switch (EndlessPurgatoryManager.instance.resultType)
        {
            case Purgatory_Type.Normal:
                // Slots beyond the number of rewards are reset, so with 4 slots and 2 rewards,
                // slots 0 and 1 are set and slots 2 and 3 are reset; rewards beyond the slot count
                // are not shown.
                for (var i = 0; i < m_prop.Length; i++)
                {
                    if (i < CurrentPurgatoryData.instance.prop.Count)
                    {
                        m_prop[i].Set(CurrentPurgatoryData.instance.prop[i]);
                    }
                    else
                    {
                        m_prop[i].Reset();
                    }
                }

                // Normal runs show no grade, so the grade label is hidden here and shown again
                // only in the team branch.
                m_star.gameObject.SetActive(false);
                m_next.text = Helpers.Language(400020);
                break;
            case Purgatory_Type.Team:
                for (var i = 0; i < m_prop.Length; i++)
                {
                    if (i < EndlessPurgatoryManager.instance.teamProp.Count)
                    {
                        m_prop[i].Set(EndlessPurgatoryManager.instance.teamProp[i]);
                    }
                    else
                    {
                        m_prop[i].Reset();
                    }
                }

                // A grade value not listed here leaves m_star with the text it already had.
                switch (EndlessPurgatoryManager.instance.purgatoryStar)
                {
                    case Purgatory_Star.SSS: m_star.text = "SSS"; break;
                    case Purgatory_Star.SS: m_star.text = "SS"; break;
                    case Purgatory_Star.S: m_star.text = "S"; break;
                    case Purgatory_Star.A: m_star.text = "A"; break;
                    case Purgatory_Star.B: m_star.text = "B"; break;
                    case Purgatory_Star.C: m_star.text = "C"; break;
                }

                m_star.gameObject.SetActive(true);
                m_next.text = NGUIText.StripSymbols(Helpers.Language(400022));
                break;
        }

        // Repositioning comes after every slot has been set or reset, so the grid lays out the
        // current reward items.
        m_grid.Reposition();

        SceneEventManager.instance.OnEvent(SceneEventEnum.SceneChange);

        MainCharacterSkills.instance.SetAllCDToOver();

        // The flag and the server-time stamp are set last, and together they start the automatic
        // next or leave logic in Update.
        m_autoSend = true;

        m_time = Helpers.serverTime;
    }

    /// <summary> 执行. </summary>
    private void Update()
    {
        if (m_autoSend == true)
        {
            // Remaining time is 10 units of Helpers.serverTime counted from Init, clamped at 0.
            // For example, with a stamp of 100, a reading of 104 gives 6 and any reading of 110 or
            // later gives 0.
            var _time = 10 - (Helpers.serverTime - m_time);
            _time = _time <= 0 ? 0 : _time;

            switch (EndlessPurgatoryManager.instance.resultType)
            {
                case Purgatory_Type.Normal:
                    // A normal run counts down to the next layer only while surplus is above zero
                    // and the current layer is below the layer count; otherwise the countdown ends
                    // by leaving.
                    if (EndlessPurgatoryManager.instance.surplus > 0 && CurrentPurgatoryData.instance.current < EndlessPurgatoryManager.instance.layers)
                    {
                        if (_time == 0)
                        {
                            NextOnClick();
                            // Clearing the flag stops Update from calling NextOnClick again on
                            // later frames, which matters when NextOnClick only posts a message
                            // and leaves the panel open.
                            m_autoSend = false;
                        }
                        else
                        {
                            m_tips.text = string.Format(Helpers.Language(30118), _time);
                        }
                    }
                    else
                    {
                        if (_time == 0)
                        {
                            LeaveOnClick();
                            m_autoSend = false;
                        }
                        else
                        {
                            m_tips.text = string.Format(Helpers.Language(30119), _time);
                        }
                    }
                    break;
                case Purgatory_Type.Team:
                    if (_time == 0)
                    {
                        LeaveOnClick();
                        m_autoSend = false;
                    }
                    else
                    {
                        m_tips.text = string.Format(Helpers.Language(30119), _time);
                    }
                    break;
            }
        }
    }

    /// <summary> 下一个. </summary>
    public void NextOnClick()
    {
        // Team runs have no next layer, so the next button leaves instead.
        switch (EndlessPurgatoryManager.instance.resultType)
        {
            case Purgatory_Type.Normal:
                if (CurrentPurgatoryData.instance.current < EndlessPurgatoryManager.instance.layers)
                {
                    // Auto-fight is started, the enter request is sent and the panel is closed
                    // before CurrentPurgatoryData takes the manager's current value; all of this
                    // happens only while another layer exists.
                    AutoRealize.instance.BeginAutoFight(true, 15f);
                    var _data = new ProtoNetWorkMessage.c2gs_pre_enter_copy_map();
                    _data.copy_id = EndlessPurgatoryManager.instance.currentLayerMapId;
                    _data.enter_type = 1;
                    MapServer.instance.Send(_data, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_copy_map);
                    UIManager.instance.CloseUI<UIPurgatorySuccess>(PanelShowStyle.Nomal);

                    CurrentPurgatoryData.instance.Set(EndlessPurgatoryManager.instance.current);
                }
                else
                {
                    // With no layer left, only a message is posted: nothing is sent and the panel
                    // stays open.
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(401056));
                }
                break;
            case Purgatory_Type.Team:
                LeaveOnClick();
                break;
        }
    }

    /// <summary> 离开. </summary>
    public void LeaveOnClick()
    {
        var _data = new ProtoNetWorkMessage.c2gs_pre_leave_copy_map();
        MapServer.instance.Send(_data, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_leave_copy_map);

        // Clearing the flag here stops the countdown, whether leaving came from a click or from
        // Update.
        m_autoSend = false;

        UIManager.instance.CloseUI<UIPurgatorySuccess>(PanelShowStyle.Nomal);

        // The unloading state depends on the run type; for any other result type the request is
        // still sent and the panel closed, but the lifecycle is left unchanged.
        switch (EndlessPurgatoryManager.instance.resultType)
        {
            case Purgatory_Type.Normal:
                EndlessPurgatoryManager.instance.SetMapLifecycle(MapLifecycle_Type.NoramlUnLoading);
                break;
            case Purgatory_Type.Team:
                EndlessPurgatoryManager.instance.SetMapLifecycle(MapLifecycle_Type.TeamUnLoading);
                break;
        }
    }
}
