/*
 * Drives the side panel shown inside a copy: objective lines, up to four reward slots, an info tab
 * and a team tab, an end-time countdown and a leave prompt. Awake subscribes Ref to the
 * number-refresh UI event and packs the reward slots into parallel arrays. Start joins the panel
 * to the left UI anchor and forwards team-info game events to the team view, and OnDestroy undoes
 * both subscriptions and removes the arena countdown task. Ref picks one layout by map type
 * (arena, guild copy, map 301 or a regular copy read from CopyMapManager) and reads all of its
 * data from shared singletons. Update refreshes the guild end time while the boss is marked
 * killed.
 */
using System;
using UnityEngine;
using SingleInstance;
using UnityCommon;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
using GameSpace;
using System.Collections.Generic;

public class UICopyInfoInterFace : MonoBehaviour
{
    [SerializeField]
    private UIButton m_infoButton;
    [SerializeField]
    private GameObject m_info;
    [SerializeField]
    private UIButton m_teamButton;
    [SerializeField]
    TeamInterFace m_team;

    [SerializeField]
    UILabel m_numberLabel1;
    [SerializeField]
    UILabel m_numberLabel2;
    [SerializeField]
    UILabel m_numberLabel3;
    [SerializeField]
    UISprite m_item1;
    [SerializeField]
    UISprite m_item2;
    [SerializeField]
    UISprite m_item3;
    [SerializeField]
    UISprite m_item4;
    [SerializeField]
    UISprite m_qua1;
    [SerializeField]
    UISprite m_qua2;
    [SerializeField]
    UISprite m_qua3;
    [SerializeField]
    UISprite m_qua4;
    [SerializeField]
    GameObject m_i1;
    [SerializeField]
    GameObject m_i2;
    [SerializeField]
    GameObject m_i3;
    [SerializeField]
    GameObject m_i4;
    [SerializeField]
    UILabel m_name;
    [SerializeField]
    GameObject m_LevelBtn;
    [SerializeField]
    UILabel m_endTime;
    [SerializeField]
    GameObject m_closecopy;
    [SerializeField]
    GameObject m_reward;
    [SerializeField]
    GameObject m_list;
    [SerializeField]
    GameObject m_back;

    /// <summary>
    /// The three arrays share one index per reward slot (object, icon, quality frame), so the slot
    /// loops in Ref use a single i across them.
    /// </summary>
    GameObject[] m_gos;
    UISprite[] m_sprs;
    UISprite[] m_quas;
    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CopyMap_RefreshNumber, Ref);
        m_gos = new GameObject[4] { m_i1, m_i2, m_i3, m_i4 };
        m_sprs = new UISprite[4] { m_item1, m_item2, m_item3, m_item4 };
        m_quas = new UISprite[4] { m_qua1, m_qua2, m_qua3, m_qua4 };
        // A child named Back, when present, replaces the serialized m_back; otherwise the
        // serialized value stays.
        Transform back = gameObject.transform.FindChild("Back");


        if (back != null)
        {
            m_back = back.gameObject;
        }
    }

    void Start()
    {
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.Left);
        // OnDestroy removes an equal delegate built from the same m_team, so m_team must be set
        // before Start and not swapped afterwards, or the removal will not match.
        SingleInstance.SingleInstance<GameSpace.GameEventManager>.instance.AddEvent<Dictionary<long, TeamMemberInfo>, long>(GameEventEnum.Team_Info, m_team.SetInfo);

    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CopyMap_RefreshNumber, Ref);
        SingleInstance.SingleInstance<GameSpace.GameEventManager>.instance.RemoveEvent<Dictionary<long, TeamMemberInfo>, long>(GameEventEnum.Team_Info, m_team.SetInfo);
        // The arena countdown task is stored on the shared UArenaData, and its tick writes to this
        // panel's label, so it is removed together with the panel.
        SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(SingleInstance.SingleInstance<UArenaData>.instance.m_tiemEvent);
    }

    void Ref()
    {
        // Every call first restores the default layout, and each branch then hides or shows only
        // what differs, so leftovers from a previous map type are cleared; m_back is not part of
        // this reset.
        m_LevelBtn.SetActive(true);
        m_reward.SetActive(true);
        m_closecopy.SetActive(false);
        m_list.SetActive(true);
        m_endTime.gameObject.SetActive(false);
        if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
        {
            // The arena layout has no level button.
            m_LevelBtn.SetActive(false);
            // When m_currentValue is true, the match is already decided: the countdown task ends,
            // its time is spent (the next fight waits for gs2c_start_arena) and label 2 is cleared.
            if (SingleInstance.SingleInstance<UArenaData>.instance.m_currentValue == true)
            {
                m_numberLabel1.text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950174), SingleInstance.SingleInstance<UArenaData>.instance.m_currentplayername);
                // Removing the task before zeroing m_time keeps the tick from rewriting label 2
                // after it is cleared.
                SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(SingleInstance.SingleInstance<UArenaData>.instance.m_tiemEvent);
                SingleInstance.SingleInstance<UArenaData>.instance.m_time = 0;
                m_numberLabel2.text = string.Empty;
            }
            else
            {
                m_numberLabel1.text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950175), SingleInstance.SingleInstance<UArenaData>.instance.m_currentplayername);

                // The old countdown is removed before a new one is added, so repeated refreshes do
                // not stack tick tasks on UArenaData.
                if (SingleInstance.SingleInstance<UArenaData>.instance.m_tiemEvent != null)
                {
                    SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(SingleInstance.SingleInstance<UArenaData>.instance.m_tiemEvent);
                }

                // The label shows the current m_time at once; the task below then keeps it
                // updated.
                m_numberLabel2.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(902331) + TimeUtility.TimeToChineseString(SingleInstance.SingleInstance<UArenaData>.instance.m_time);

                // The task is added with m_time, 1 and a finish callback. Each tick lowers m_time
                // by one with a floor of 0 and redraws label 2, so an m_time of 3 shows 3, then 2,
                // 1 and 0.
                SingleInstance.SingleInstance<UArenaData>.instance.m_tiemEvent = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(new TimeTask.TimeTaskFun((o) =>
                {

                    SingleInstance.SingleInstance<UArenaData>.instance.m_time = SingleInstance.SingleInstance<UArenaData>.instance.m_time > 0 ? SingleInstance.SingleInstance<UArenaData>.instance.m_time - 1 : 0;
                    m_numberLabel2.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(902331) + TimeUtility.TimeToChineseString(SingleInstance.SingleInstance<UArenaData>.instance.m_time);

                }), SingleInstance.SingleInstance<UArenaData>.instance.m_time, 1, () =>
                    {
                        // When the task finishes, it removes the task stored in UArenaData if one
                        // is still stored.
                        if (SingleInstance.SingleInstance<UArenaData>.instance.m_tiemEvent != null)
                        {
                            SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(SingleInstance.SingleInstance<UArenaData>.instance.m_tiemEvent);

                        }
                    }, null);

            }

            m_numberLabel3.text = string.Empty;
            // Slot i is shown with the item's bag icon and quality frame when Rewards has an entry
            // at i, and is hidden otherwise; with 2 rewards, slots 0 and 1 show and slots 2 and 3
            // hide.
            for (int i = 0; i < 4; i++)
            {
                if (i < SingleInstance.SingleInstance<UArenaData>.instance.Rewards.Count)
                {
                    m_gos[i].SetActive(true);
                    m_sprs[i].spriteName = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<UArenaData>.instance.Rewards[i]).m_bagicon;
                    m_quas[i].spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<UArenaData>.instance.Rewards[i]).m_quality);
                }
                else
                {
                    m_gos[i].SetActive(false);
                }
            }
        }
        else if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.Guild_Copy_Map)
        {
            // Before the boss is killed, the line shows 0/1 in red with the reward slots.
            // Afterwards, the rewards and the list are hidden, the close button and end time are
            // shown, and the line shows 1/1 in green.
            if (SingleInstance.SingleInstance<GuildInfo>.instance.m_isKill == false)
            {

                // The bracketed hex codes are NGUI color tags and [-] ends the color, so only the
                // count is colored.
                m_numberLabel1.text = string.Format("击杀 {0} [ff0000]0[-]/1", SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef.m_copy_monster_name));
                // Uses the same slot rule as the arena branch, fed from GuildInfo.m_copyreward.
                for (int i = 0; i < 4; i++)
                {
                    if (i < SingleInstance.SingleInstance<GuildInfo>.instance.m_copyreward.Count)
                    {
                        m_gos[i].SetActive(true);
                        m_sprs[i].spriteName = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GuildInfo>.instance.m_copyreward[i]).m_bagicon;
                        m_quas[i].spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GuildInfo>.instance.m_copyreward[i]).m_quality);
                    }
                    else
                    {
                        m_gos[i].SetActive(false);
                    }
                }
            }
            else
            {
                m_reward.SetActive(false);
                m_closecopy.SetActive(true);
                m_list.SetActive(false);
                m_endTime.gameObject.SetActive(true);
                m_numberLabel1.text = string.Format("击杀 {0} [09E127]1[-]/1", SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef.m_copy_monster_name));
            }
            // The damage line is shown in both guild states, with the number in its own color.
            m_numberLabel2.text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900229) + ": [c91f37]{0}[-]", SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDamage);
            m_numberLabel3.text = string.Empty;
        }
        else if (SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID == 301)
        {
            // Map 301 only hides the back object; the labels and slots keep what they showed
            // before this call.
            m_back.gameObject.SetActive(false);
        }
        else
        {
            // Objective label 1 is shown only when m_monsterID has an entry 0 that is not 0. The
            // same entry of m_Number and m_NumberNow gives the count, green when the two are equal
            // and red otherwise; for example, 3 of 5 shows a red 3/5.
            if (SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID.Length >= 1 && SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID[0] != 0)
            {
                m_numberLabel1.text = SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID[0]).m_name;

                if (SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[0] == SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[0])
                {
                    m_numberLabel1.text += (" [00ff00]" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[0] + "/" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[0]);
                }
                else
                {
                    m_numberLabel1.text += (" [ff0000]" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[0] + "/" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[0]);
                }
            }
            else
            {
                m_numberLabel1.text = string.Empty;
            }

            // Label 2 follows the same rule with entry 1.
            if (SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID.Length >= 2 && SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID[1] != 0)
            {
                m_numberLabel2.text = SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID[1]).m_name;
                if (SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[1] == SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[1])
                {
                    m_numberLabel2.text += ("[00ff00]" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[1] + "/" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[1]);
                }
                else
                {
                    m_numberLabel2.text += ("[ff0000]" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[1] + "/" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[1]);
                }
            }
            else
            {
                m_numberLabel2.text = string.Empty;
            }

            // Label 3 follows the same rule with entry 2.
            if (SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID.Length >= 3 && SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID[2] != 0)
            {
                m_numberLabel3.text = SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<CopyMapManager>.instance.m_monsterID[2]).m_name;
                if (SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[2] == SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[2])
                {
                    m_numberLabel3.text += ("[00ff00]" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[2] + "/" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[2]);
                }
                else
                {
                    m_numberLabel3.text += ("[ff0000]" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_NumberNow[2] + "/" + SingleInstance.SingleInstance<CopyMapManager>.instance.m_Number[2]);
                }
            }
            else
            {
                m_numberLabel3.text = string.Empty;
            }

            for (int i = 0; i < 4; i++)
            {
                // A reward slot is shown only when m_rewardType has an entry at i and that id is
                // not 0, so a 0 id hides the slot even inside the array.
                if (i < SingleInstance.SingleInstance<CopyMapManager>.instance.m_rewardType.Length && SingleInstance.SingleInstance<CopyMapManager>.instance.m_rewardType[i] != 0)
                {
                    m_gos[i].SetActive(true);
                    m_sprs[i].spriteName = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<CopyMapManager>.instance.m_rewardType[i]).m_bagicon;
                    m_quas[i].spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<CopyMapManager>.instance.m_rewardType[i]).m_quality);
                }
                else
                {
                    m_gos[i].SetActive(false);
                }
            }
            // The copy name is set only in the regular copy layout.
            m_name.text = SingleInstance.SingleInstance<CopyMapManager>.instance.m_copyMapName;
        }
    }

    /// <summary>
    /// Switches to the info tab: the disabled button marks the active tab, the team view is hidden,
    /// and Ref redraws the info so it shows current data.
    /// </summary>
    public void  CopyInfo()
    {
        m_infoButton.isEnabled = false;
        m_info.SetActive(true);
        m_teamButton.isEnabled = true;
        m_team.gameObject.SetActive(false);
        Ref();
  }

    /// <summary>
    /// Switches to the team tab, mirroring CopyInfo, and lets the team view enable itself instead
    /// of redrawing the info.
    /// </summary>
    public void Team()
    {
        m_infoButton.isEnabled = true;
        m_info.SetActive(false);
        m_teamButton.isEnabled = false;
        m_team.gameObject.SetActive(true);
        m_team.Enable();
    }

    /// <summary>
    /// Opens a two-button hint with language strings; cancel only closes the hint, and confirm goes
    /// to TrueButtonOnClick.
    /// </summary>
    public void Leave()
    {
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HintType_Two_Type, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70311),
            SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002),
            CancleButtonOnClick,
            SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001),
            TrueButtonOnClick);
    }

    void CancleButtonOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
    }
    void TrueButtonOnClick()
    {
        // Confirming only sends the pre-leave message and closes the hint; nothing here leaves the
        // map locally.
        c2gs_pre_leave_copy_map a = new c2gs_pre_leave_copy_map();
        SingleInstance.SingleInstance<MapServer>.instance.Send(a, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_leave_copy_map);
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
    }

    void Update()
    {
        // Runs every frame in any map type, but only writes the end time while GuildInfo reports
        // the boss killed.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_isKill == true)
        {
            // ServerTime is divided by 1000 before the subtraction, so m_endtime 5000 and
            // ServerTime 4990000 show 10; any result at or below 0 shows 0.
            if (SingleInstance.SingleInstance<GuildInfo>.instance.m_endtime - SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime / 1000 <= 0)
            {
                m_endTime.text = "0";
            }
            else
            {
                m_endTime.text = (SingleInstance.SingleInstance<GuildInfo>.instance.m_endtime - SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime / 1000).ToString();
            }
        }
    }
}
