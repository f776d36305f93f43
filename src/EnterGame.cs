/*
 * Resets per-character client state before entering the game and starts the first requests after
 * entry. BeforeOnEnter stops automatic pickup and task processing, destroys the data managers,
 * drops the NPC list and the kept task timer, and clears effects, the object pool, the UI state
 * stack and cached animation speeds. OnEnter has an empty body. AfterOnEnter requests first data,
 * shields the UI, sends c2gs_init_need to the map server, and may open the offline reward panel.
 * That panel gets a timer whose callback, depth, raises the panel and then removes itself through
 * the shared static m_time.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using System.Collections.Generic;
using Protocol;
using SingleInstance;

/// <summary>
/// 游戏进入 发送c2gs_init_need给服务器
/// </summary>
public class EnterGame  
{
       
    /// <summary>
    /// SN: 
    /// Name:BeforeOnEnter
    /// Prototype: static public void BeforeOnEnter ()
    /// Parameters: 
    ///     null
    /// Description:
    ///             enter_game前处理
    /// Return:
    ///             null
    /// History by: null
    /// </summary>
    static public void BeforeOnEnter()
    {
        //清理自动拾取
        SingleInstance<AutoPick>.instance.Stop();
        // Both automatic processes are stopped before any manager below is destroyed, so neither
        // is still running while its data is cleared.
        SingleInstance<TaskAutoProcess>.instance.Stop();

        //清理短消息
		SingleInstance<SMSManager>.instance.Destroy();

        //清理Friend数据
		SingleInstance<FriendManager>.instance.Destroy();

        //清理Mail数据
        SingleInstance<MailManager>.instance.Destroy();

        //SIDM 清理数据
        SingleInstance<RankingListDataManager>.instance.Destroy();
        SingleInstance<SIDM>.instance.Destroy();

		//活动
		SingleInstance<ActivityManager>.instance.OnDestroy();

        //无尽炼狱管理
        SingleInstance<EndlessPurgatoryManager>.instance.Destroy();

        //任务管理
        SingleInstance<TaskManager>.instance.OnDestroy();

        //离线管理
        SingleInstance<OfflineRewardManager>.instance.Destroy();

        //寄售
        SingleInstance<UAuctionData>.instance.Destroy();

        //竞技数据清理
        SingleInstance<UArenaData>.instance.Destroy();
        //积分商店数据清理
        SingleInstance<IntegralDataMgr>.instance.OnDestroy();
        // This manager is torn down with two calls, OnDestroy and then Destroy; the managers above
        // each get one call.
        SingleInstance<IntegralDataMgr>.instance.Destroy();

        //膜拜系统
        SingleInstance<WorshipSystemManager>.instance.Destroy();

		//系统设置
		SingleInstance<SystemSettingManager>.instance.Destroy();

		//（开服）7日盈利
		SingleInstance<SevenDaysTargetDataManager>.instance.Destroy();

        //清除npclist数据
        TaskNpc.g_data = null;
        //移除注册任务
        SingleInstance<TimeTaskManager>.instance.RemoveTask(Task.g_taskKeepTime);
        //清理ui外的特效残留
        SingleInstance<EffectManager>.instance.Remove();

        //清理对象池
        SingleInstance<Common.Pool.Unity.PoolManager>.instance.Clear();
    
        //清理ui状态堆栈
        SingleInstance<UIManager>.instance.ClearState();

        //清理自定义组
        SingleInstance<Helpers>.instance.Destroy();

        //清理特效缓存
        SingleInstance<EquipIntensifyEffect>.instance.Destroy();

        //清理怪物动画速度缓存
        MainCharacterDeadState.Clear();
    }

    /// <summary>
    /// SN: 
    /// Name:OnEnter
    /// Prototype: static public void OnEnter()
    /// Parameters: 
    ///     null
    /// Description:  
    ///             after cmd_c2gs_leave_game msg
    /// Return:
    ///             null
    /// History by: null
    /// </summary>
    static public void OnEnter()
    {
        
    }

    /// <summary>
    /// SN: 
    /// Name:AfterOnEnter
    /// Prototype: static public void AfterOnEnter()
    /// Parameters: 
    ///     null
    /// Description:
    ///             after gs2c_leave_game and before gs2c_enter_map
    ///             
    /// Return:
    ///             null
    /// History by: null
    /// </summary>
    static public void AfterOnEnter()
    {
        //申请数据
        SingleInstance<EndlessPurgatoryManager>.instance.RequestFirstInit();

        // The bottom flag is reset and all UI is shielded before the activity jump, the offline
        // panel or any request below can open UI.
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
		MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(true);

        // Because && short-circuits, the level is checked only when IsOpenEvery finds the daily
        // bag open. Example: open, level 20, m_dailygift_level 25 gives no jump; level 25 jumps.
        if (IsOpenEvery() && Helpers.playerInfo.m_level >= Helpers.globalVariable.m_dailygift_level)
        {
            SingleInstance<ActivityManager>.instance.SkipToRewardActivity(SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.EveryDayBag));
        }


        SingleInstance<FashionManager>.instance.Init();
        //清理置顶公告
        SingleInstance<NoticeDataManager>.instance.notice.Clear();

        SingleInstance<FriendManager>.instance.FirstRequestInit();

        SingleInstance<MessageProperties>.instance.Init();

        // The init request is sent only after fashion, notices, friends and MessageProperties are
        // set up locally.
        c2gs_init_need need=new c2gs_init_need();
        SingleInstance<MapServer>.instance.Send(need, GameCode.cmd_c2gs_init_need);
		

        // Example: level 30 against an offline threshold of 40, or an offlineExp of 0, opens no
        // panel and adds no timer.
        if (Helpers.level >= Helpers.offlineExp.m_level && SingleInstance<OfflineRewardManager>.instance.offlineExp > 0)
        {
            SingleInstance<UIManager>.instance.OpenUI<UIOfflineReward>(PanelShowStyle.Nomal);
            // The handle is kept in static m_time so depth can remove this same task once the
            // panel depth is set.
            m_time = SingleInstance<TimeTaskManager>.instance.AddTask(depth, 10f, 0.5f);

        }

        // Game.GameDestroy clears B_Frist before saving, so this event is sent only in the first
        // session; the retention event below is sent on every entry.
        if (SingleInstance<LocallySaveFile>.instance.B_Frist)
        {
            MonoSingleInstanceDontDestroy<AllSDKManager>.instance.SendFirstTimeExperience("joingame");
        }
        MonoSingleInstanceDontDestroy<AllSDKManager>.instance.SendRetention("joingame",MainCharacter.instance.m_control.m_info.m_ID.ToString());
    }
    /// <summary>
    /// Returns true only if the first limited-time entry with the EveryDayBag id is not Close; an
    /// empty list or no such entry gives false.
    /// </summary>
    static bool IsOpenEvery() {
        List<ActivityDataBase> data = SingleInstance<ActivityManager>.instance.GetTabActivity(ActivityTab_Type.LimitTimeActivity);
        for (int i = 0; i < data.Count; ++i)
        {
            if (data[i].id.Equals((int)Activity_Type.EveryDayBag))
            {
                return data[i].state == ActivityState_Type.Close ? false : true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs on the timer until UIOfflineReward is shown and has a panel; only then is the depth set
    /// to 99 and the task removed, so it keeps retrying until then.
    /// </summary>
    static void depth(object o)
    {
        UIOfflineReward ui = SingleInstance<UIManager>.instance.GetUI<UIOfflineReward>();
        if (ui.state)
        {
            var panel = ui.m_meshController.GetUIPanel();
            
            if (panel != null)
            {
                panel.depth = 99;

                SingleInstance<TimeTaskManager>.instance.RemoveTask(m_time);
                
            }
        }
    }
    static TimeTask m_time;
}
