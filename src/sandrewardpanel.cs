/*
 * Reward page of the sandcastle UI. It fills each SandcastleItem with the reward string for the
 * player's career and a status code. The reward comes from the warm-up columns while the war round
 * is WARSTATE_GARBLER and from the regular columns otherwise. The status comes from the matching
 * award field in GuildInfo and from which side the player is on. It refreshes on show and whenever
 * Guild_ShabakeReward fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class sandrewardpanel : sandpanelbase
{
    /// <summary>
    /// The order matters: item i reads SandcastleDef id i+1, and items 0 to 3 each read a fixed
    /// award field. Items past index 3 get no SetData call and keep their previous contents.
    /// </summary>
    [SerializeField]
    protected List<SandcastleItem> Items;
    [SerializeField]
    protected GameObject BackBtn;

    private void Awake()
    {
        // Subscribed in Awake, so award changes update the item states even while the panel is
        // already on screen.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_ShabakeReward, new System.Action(SetData));
    }

    void Start()
    {
        UIEventListener.Get(BackBtn).onClick += BackHandler;
    }

    void OnDestroy()
    {
        UIEventListener.Get(BackBtn).onClick -= BackHandler;
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_ShabakeReward, new System.Action(SetData));
    }

    public override void OnInit(UISandcastle _sand)
    {
        base.OnInit(_sand);
    }

    public override void OnShow()
    {
        base.OnShow();
        SetData();
    }

    public override void OnHide()
    {
        base.OnHide();
    }

    void BackHandler(GameObject go)
    {
        m_sandBase.RecaverMainPanel();
    }

    void SetData()
    {
        // m_HostType is compared with 1 for items 0, 1 and 3 and with 2 for item 2. Any value that
        // does not match an item gives that item status 1.
        int winorlose = SingleInstance.SingleInstance<GuildInfo>.instance.m_HostType;
        int state = SingleInstance.SingleInstance<GuildInfo>.instance.war_round_type;
        // The only difference between the two branches is the reward column read; the status logic
        // is the same in both.
        if (state.Equals((int)ProtoNetWorkMessage.WARSTATE.WARSTATE_GARBLER))
        {
            for (int i = 0; i < Items.Count; i++)
            {
                // Definition ids start at 1, so item 0 reads id 1. A missing definition leaves
                // that item as it was.
                SandcastleDef def = SingleInstance.SingleInstance<SandcastleDefManager>.instance.GetDataByID(i + 1);
                if (def != null)
                {
                    string reward = string.Empty;
                    // Career 1, 2 and 3 choose the warrior, master and taoist columns; any other
                    // career falls back to the warrior column.
                    switch (MainCharacter.instance.m_control.m_info.m_career)
                    {
                        case 1:
                            reward = def.m_preheat_reward_warrior;
                            break;
                        case 2:
                            reward = def.m_preheat_reward_master;
                            break;
                        case 3:
                            reward = def.m_preheat_reward_taoist;
                            break;
                        default:
                            reward = def.m_preheat_reward_warrior;
                            break;
                    }
                    // Item 0 reads host_player_award. FIGHTAWARD_NONE gives status 0,
                    // FIGHTAWARD_HAVED gives status 2, and any other value gives status 1.
                    if (i == 0)
                    {
                        if (winorlose == 1)
                        {                 
                            if (SingleInstance.SingleInstance<GuildInfo>.instance.host_player_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_NONE))
                            {
                                Items[i].SetData(reward, 0);
                            }
                            else if (SingleInstance.SingleInstance<GuildInfo>.instance.host_player_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_HAVED))
                            {
                                Items[i].SetData(reward, 2);
                            }
                            else
                            {
                                Items[i].SetData(reward, 1);
                            }
                        }
                        else
                        {
                            Items[i].SetData(reward, 1);
                        }
                    }
                    else if (i == 1)
                    {
                        if (winorlose == 1)
                        {
                            if (SingleInstance.SingleInstance<GuildInfo>.instance.winer_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_NONE))
                            {
                                Items[i].SetData(reward, 0);
                            }
                            else if (SingleInstance.SingleInstance<GuildInfo>.instance.winer_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_HAVED))
                            {
                                Items[i].SetData(reward, 2);
                            }
                            else
                            {
                                Items[i].SetData(reward, 1);
                            }
                        }
                        else
                        {
                            Items[i].SetData(reward, 1);
                        }
                    }
                    else if (i == 2)
                    {
                        if (winorlose == 2)
                        {
                            if (SingleInstance.SingleInstance<GuildInfo>.instance.loser_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_NONE))
                            {
                                Items[i].SetData(reward, 0);
                            }
                            else if (SingleInstance.SingleInstance<GuildInfo>.instance.loser_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_HAVED))
                            {
                                Items[i].SetData(reward, 2);
                            }
                            else
                            {
                                Items[i].SetData(reward, 1);
                            }
                        }
                        else
                        {
                            Items[i].SetData(reward, 1);
                        }
                    }
                    else if (i == 3)
                    {
                        if (winorlose == 1)
                        {
                            if (SingleInstance.SingleInstance<GuildInfo>.instance.host_league_daily_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_NONE))
                            {
                                Items[i].SetData(reward, 0);
                            }
                            else if (SingleInstance.SingleInstance<GuildInfo>.instance.host_league_daily_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_HAVED))
                            {
                                Items[i].SetData(reward, 2);
                            }
                            else
                            {
                                Items[i].SetData(reward, 1);
                            }
                        }
                        else
                        {
                            Items[i].SetData(reward, 1);
                        }
                    }
                }
            }
        }
        else
        {
            // Any round state other than WARSTATE_GARBLER lands here, and the regular reward
            // columns are used.
            for (int i = 0; i < Items.Count; i++)
            {
                SandcastleDef def = SingleInstance.SingleInstance<SandcastleDefManager>.instance.GetDataByID(i + 1);
                if (def != null)
                {
                    string reward = string.Empty;
                    // Same career mapping as the warm-up branch, with the warrior column as the
                    // fallback.
                    switch (MainCharacter.instance.m_control.m_info.m_career)
                    {
                        case 1:
                            reward = def.m_reward_warrior;
                            break;
                        case 2:
                            reward = def.m_reward_master;
                            break;
                        case 3:
                            reward = def.m_reward_taoist;
                            break;
                        default:
                            reward = def.m_reward_warrior;
                            break;
                    }
                    // From here on, items 0 to 3 repeat the warm-up branch: the same award field
                    // per item, the same m_HostType check, and the same mapping to statuses 0, 2
                    // or 1.
                    if (i == 0)
                    {
                        if (winorlose == 1)
                        {
                            if (SingleInstance.SingleInstance<GuildInfo>.instance.host_player_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_NONE))
                            {
                                Items[i].SetData(reward, 0);
                            }
                            else if (SingleInstance.SingleInstance<GuildInfo>.instance.host_player_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_HAVED))
                            {
                                Items[i].SetData(reward, 2);
                            }
                            else
                            {
                                Items[i].SetData(reward, 1);
                            }
                        }
                        else
                        {
                            Items[i].SetData(reward, 1);
                        }
                    }
                    else if (i == 1)
                    {
                        if (winorlose == 1)
                        {
                            if (SingleInstance.SingleInstance<GuildInfo>.instance.winer_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_NONE))
                            {
                                Items[i].SetData(reward, 0);
                            }
                            else if (SingleInstance.SingleInstance<GuildInfo>.instance.winer_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_HAVED))
                            {
                                Items[i].SetData(reward, 2);
                            }
                            else
                            {
                                Items[i].SetData(reward, 1);
                            }
                        }
                        else
                        {
                            Items[i].SetData(reward, 1);
                        }
                    }
                    else if (i == 2)
                    {
                        // Item 2 again requires m_HostType 2 and reads loser_award.
                        if (winorlose == 2)
                        {
                            if (SingleInstance.SingleInstance<GuildInfo>.instance.loser_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_NONE))
                            {
                                Items[i].SetData(reward, 0);
                            }
                            else if (SingleInstance.SingleInstance<GuildInfo>.instance.loser_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_HAVED))
                            {
                                Items[i].SetData(reward, 2);
                            }
                            else
                            {
                                Items[i].SetData(reward, 1);
                            }
                        }
                        else
                        {
                            Items[i].SetData(reward, 1);
                        }
                    }
                    else if (i == 3)
                    {
                        if (winorlose == 1)
                        {
                            if (SingleInstance.SingleInstance<GuildInfo>.instance.host_league_daily_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_NONE))
                            {
                                Items[i].SetData(reward, 0);
                            }
                            else if (SingleInstance.SingleInstance<GuildInfo>.instance.host_league_daily_award.Equals((int)ProtoNetWorkMessage.FIGHTAWARD.FIGHTAWARD_HAVED))
                            {
                                Items[i].SetData(reward, 2);
                            }
                            else
                            {
                                Items[i].SetData(reward, 1);
                            }
                        }
                        else
                        {
                            Items[i].SetData(reward, 1);
                        }
                    }
                }
            }
        }
    }
}
