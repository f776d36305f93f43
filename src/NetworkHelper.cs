/*
 * Drives the client's connection lifecycle across the login server (GlobalServer) and the game
 * server (MapServer), and the way back from play to the login, server-list or role-selection
 * screens. Each connect opens the UIHoldOn overlay, and the matching success or failure callback
 * closes it. On success, the actions queued earlier with ActionList.SetLoginServer or
 * SetGameServer are run, so requests wait for a connection. The static flags Game.m_autoLogin and
 * Game.m_autoLoginState decide whether a failure or a dialog leads to an in-place reconnect or
 * back to GS_Login. StopEvent and ClearCache hold the teardown that several of these paths share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
using DebugTools = UnityCommon.DebugTools;
using UnityCommon.SingleInstance;
using UnityEngine;
using Common.Pool.Unity;


/// <summary>
/// 连接网络助手类
/// </summary>
public class NetworkHelper
{
    /// <summary>
    /// The screen the player is leaving; AfreshLogin, RecentServer and ChoiceRole choose their
    /// teardown and target state from it.
    /// </summary>
    public enum State{Login,RecentServer,ChoieServer,ChoieRole,CreateRole,GamePlay}


    /// <summary>
    /// 登录服务器无网
    /// </summary>
    public static void NotReachable()
    {
        // Shows the same dialog as OpenNotReachable, whose confirm button quits the application.
        OpenNotReachable();
    }


    /// <summary>
    /// 连接登录服
    /// </summary>
    public static void LoginServiceConnection()
    {
        //断开连接
        SingleInstance<GlobalServer>.instance.DisConnect();

        //连接登录服
        SingleInstance<GlobalServer>.instance.ConnectionServer(Game.IP,Game.Port);

        //打开等待动画
        OpenHoldOn();

        DebugHelper.Log(DebugTools.DebugTypeEnum.NetWorkLog, "LoginServiceConnection");
    }

    /// <summary>
    /// 成功连接登录服
    /// </summary>
    public static void LoginServiceConnectionSuccessful()
    {
        //关闭等待动画
        CloseHoldOn();

        //执行所有的登录服消息
        SingleInstance<ActionList>.instance.ExeLoginServer();

        // ExeLoginServer runs the actions queued with SetLoginServer, such as the login request
        // built in RecentServer, so they are sent only after this success callback.
        DebugHelper.Log(DebugTools.DebugTypeEnum.NetWorkLog, "LoginServiceConnectionSuccessful");
    }

    /// <summary>
    /// 连接登录服失败
    /// </summary>
    public static void LoginServiceConnectionFailed()
    {
        //关闭等待动画
        CloseHoldOn();

        // Both flags are cleared before RepeatLogin, so RepeatLogin takes its else branch and
        // enters GS_Login. It does not start another LoginServiceConnection that could fail the
        // same way again.
        if (Game.m_autoLogin)
        {
            Game.m_autoLoginState = false;
            Game.m_autoLogin = false;

            RepeatLogin();
        }
        else
        {
            //打开无法连接界面
            OpenNotReachable();
        }

        DebugHelper.Log(DebugTools.DebugTypeEnum.NetWorkLog, "LoginServiceConnectionFailed");
    }

    /// <summary>
    /// 游戏服连接
    /// </summary>
    public static void GameServiceConnection(string ip, int port)
    {
        //断开连接
        SingleInstance<MapServer>.instance.DisConnect();
        //连接游戏服
        SingleInstance<MapServer>.instance.ConnectionServer(ip, port);
        //打开等待动画
        OpenHoldOn();

        DebugHelper.Log(DebugTools.DebugTypeEnum.NetWorkLog, "GameServiceConnection");   
    }


    /// <summary>
    /// 成功连接游戏服
    /// </summary>
    public static void GameServiceConnectionSuccessful()
    {
        //关闭等待动画
        CloseHoldOn();

        //发送登录信息
        if (Game.m_autoLogin)
        {
            // ipPort holds the login server's game-server selection reply; its sign is sent with
            // the account id in the c2gs_login request.
            ls2c_sel_gameserver_ret data = SingleInstance<ServerDataManager>.instance.ipPort;


            if (data != null)
            {
                c2gs_login login = new c2gs_login();
                login.account_id = SingleInstance<GameGlobalData>.instance.userData.userId;
                login.sign = data.sign;
                login.version = 1;
                SingleInstance<MapServer>.instance.Send(login, ProtoNetWorkMessage.GameCode.cmd_c2gs_login);
            }
            else
            {
                // Without a stored reply there is nothing to log in with, so auto-login is dropped
                // and RepeatLogin returns to GS_Login.
                Game.m_autoLoginState = false;
                Game.m_autoLogin = false;

                RepeatLogin();
            }
        }
        //执行所有的游戏服消息
        SingleInstance<ActionList>.instance.ExeGameServer();                
    
        DebugHelper.Log(DebugTools.DebugTypeEnum.NetWorkLog, "GameServiceConnectionSuccessful");
    }

    /// <summary>
    /// 连接游戏服失败
    /// </summary>
    public static void GameServiceConnectionFailed()
    {
        //关闭等待动画
        CloseHoldOn();

        // Same fallback as LoginServiceConnectionFailed. Without auto-login, the string passed to
        // OpenCommonHint is not what appears: b defaults to false, so the text is replaced by a
        // language entry chosen by useKey.
        if (Game.m_autoLogin)
        {
            Game.m_autoLoginState = false;
            Game.m_autoLogin = false;

            RepeatLogin();
        }
        else
        {
            //打开提示界面
            OpenCommonHint("游戏服连接失败!");
        }
        DebugHelper.Log(DebugTools.DebugTypeEnum.NetWorkLog, "GameServiceConnectionFailed");
    }

    /// <summary>
    /// 网络异常
    /// </summary>
    public static void NetworkException(object o)
    {
        // o must be non-null; as above, its text is replaced by a language entry because b is
        // false.
        OpenCommonHint(o.ToString());
    }

    /// <summary>
    /// 重新登录
    /// </summary>
    public static void RepeatLogin()
    {
        //角色KEY
        SingleInstance<ChoiceRoleData>.instance.useKey = -1;
     
        //开关闭所有界面
        SingleInstance<UIManager>.instance.DelAllUI();

        //清除怪物
        SingleInstance<MonsterManager>.instance.Clear();
        //清除宠物
        SingleInstance<PetManager>.instance.Clear();                
        //清除玩家
        SingleInstance<PlayerManager>.instance.Clear();

        //清除管理器
        SingleInstance<CharacterManager>.instance.Clear();

        SingleInstance<TeamManager>.instance.Destroy();

        // The main character can be null here; GameGlobalData is destroyed only when it exists,
        // whereas ClearCache destroys it unconditionally.
        if (MonoSingleInstanceNoCreate<MainCharacter>.instance != null)
        {
            //清除人物组件
            MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Destroy();

            SingleInstance<GameGlobalData>.instance.Destroy();
        }

        //离开语言房间
        MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.LeaveVoiceRoom();

        MonoSingleInstanceDontDestroy<IMInterface>.instance.LeaveAllRoom();

        // The leave message, both disconnects and the overlay sit in a try block, so an exception
        // is logged and the method still reaches the state decision below.
        try
        {
            EnterGame.BeforeOnEnter();

            //停止寻路
            SingleInstance<RoleAutoAction.AutoRealize>.instance.StopFindWay();
            MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.CheakGuideCamera(false);

            // leave_game must be sent before the DisConnect calls below, since after them no
            // game-server connection exists to carry it.
            c2gs_leave_game leave = new c2gs_leave_game();
            SingleInstance<MapServer>.instance.ImmediatelySend(leave, ProtoNetWorkMessage.GameCode.cmd_c2gs_leave_game);  
            UnityEngine.Debug.LogError("Server RepeatLogin Send level Game");
            //断开登录服
            SingleInstance<GlobalServer>.instance.DisConnect();
            SingleInstance<MapServer>.instance.DisConnect();


            OpenHoldOn();
        }
        catch (Exception e)
        {
            DebugHelper.LogError(DebugTools.DebugTypeEnum.Error, "RepeatLogin try error :" + e.ToString());
        }

        //重新回到登录界面                                          
        if (SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Game_Play) && Game.m_autoLoginState)
        {
            // Only in Game_Play with m_autoLoginState set does this reconnect in place, with
            // BottomBtn.LoginServerConnectSuccess queued to run from
            // LoginServiceConnectionSuccessful. Every other case clears both flags and enters
            // GS_Login.
            SingleInstance<ActionList>.instance.SetLoginServer(BottomBtn.LoginServerConnectSuccess);
            LoginServiceConnection();
        }
        else
        {
            Game.m_autoLoginState = false;
            Game.m_autoLogin = false;
            SingleInstance<GameStateMachine>.Instance.NextState(new GS_Login());
        }
        MonoSingleInstanceDontDestroy<WinMain>.instance.EndSendHearttime();
    }

    /// <summary>
    /// 重新登录
    /// </summary>
    public static void AfreshLogin(State state)
    {
        // Only GamePlay needs extra work, stopping play-time activity and calling
        // UGuideData.SendMessage before the shared RepeatLogin; every other state goes straight to
        // it.
        switch (state)
        {
            case State.GamePlay:
                StopEvent();
                SingleInstance<UGuideData>.instance.SendMessage();
                break;
        }
        RepeatLogin();

    }

    /// <summary>
    /// 重新回到角色总览界面
    /// </summary>
    /// <param name="state"></param>
    public static void RecentServer(State state)
    {
        // The first switch picks the state change and the second does the server work. Login and
        // ChoieServer switch to GS_RecentServer, and GamePlay only stops events here. ChoieRole,
        // CreateRole and RecentServer do nothing in this switch.
        switch (state)
        {                                           //根据状态回到角色总览界面
            case State.Login:
                SingleInstance<GameStateMachine>.instance.NextState(new GS_RecentServer());
                break;
            case State.ChoieRole:
                break;
            case State.ChoieServer:
                SingleInstance<GameStateMachine>.instance.NextState(new GS_RecentServer());
                break;
            case State.GamePlay:
                StopEvent();    //停止相关事件
                SingleInstance<UGuideData>.instance.SendMessage();
                break;
        }

        switch (state)
        {
            // Leaving play or role selection also ends the game-server session. leave_game is sent
            // before DisConnect and cached data is cleared. A login request is queued ahead of
            // LoginServiceConnection, so it is waiting when the connection succeeds.
            case State.ChoieRole:
            case State.GamePlay:
                c2gs_leave_game leave = new c2gs_leave_game(); 
                SingleInstance<MapServer>.instance.ImmediatelySend(leave, ProtoNetWorkMessage.GameCode.cmd_c2gs_leave_game);   
                UnityEngine.Debug.LogError("RecentServer Send level Game");

                         
                //断开游戏服连接
                SingleInstance<MapServer>.instance.DisConnect();                
             
                //清楚当前各种数据
                ClearCache();                
                //请求登录服连接
                SingleInstance<ActionList>.instance.SetLoginServer(() => 
                    {
                        c2ls_login_test cmd = new c2ls_login_test();
                        cmd.account = SingleInstance<LoginData>.instance.account;
                        cmd.platform_id = 100;

                        // sign is the MD5 of the password's UTF-16LE bytes (Encoding.Unicode),
                        // written as lowercase two-digit hex per byte. The 16 hash bytes give 32
                        // characters, and byte 0x0A becomes "0a".
                        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] result = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(SingleInstance<LoginData>.instance.password));
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        for (int i = 0; i < result.Length; i++)
                        {
                            sb.Append(result[i].ToString("x2"));
                        }
                        cmd.sign = sb.ToString();

                        cmd.device_imei = UnityEngine.SystemInfo.deviceUniqueIdentifier;
                        cmd.screen_size = SingleInstance<IOSDevInfo>.instance.IDFA;
                        cmd.channel_id = (byte)1;
                        SingleInstance<GlobalServer>.instance.Send(cmd, ProtoNetWorkMessage.GameCode.CMD_C2LS_Login_Test);  
                        OpenHoldOn();
                    });
                
                LoginServiceConnection();                                
                break;
        }
    }

    /// <summary>
    /// 重新回到角色界面(选择角色)
    /// </summary>
    /// <param name="state"></param>
    public static void ChoiceRole(State state)
    {
        // StopEvent and ClearCache run for every state before the switch. GamePlay then asks the
        // game server to return to role selection and waits on the overlay. RecentServer and
        // CreateRole switch locally to GS_ChoieRole, and the other states only clean up.
        StopEvent();    //停止相关事件
        //清楚当前各种数据
        ClearCache();

        switch (state)
        {
            case State.GamePlay:
                SingleInstance<UGuideData>.instance.SendMessage();
                c2gs_return_select_role data = new c2gs_return_select_role();
                SingleInstance<MapServer>.instance.ImmediatelySend(data, ProtoNetWorkMessage.GameCode.cmd_c2gs_return_select_role);                
                OpenHoldOn();
                break;
            case State.RecentServer:
            case State.CreateRole:
                SingleInstance<GameStateMachine>.instance.NextState(new GS_ChoieRole());
                break;
        }
    }

    /// <summary>
    /// 停止事件
    /// </summary>
    static void StopEvent()
    {
        // Halts play-time activity: the timed task, auto pick-up, task auto-processing, heartbeat
        // and voice and IM rooms, with LocallySaveFile saved along the way. AfreshLogin and
        // RecentServer call this only from GamePlay; ChoiceRole calls it for every state.
        TaskNpc.g_data = null;

       //关闭定时任务
        SingleInstance<TimeTaskManager>.instance.RemoveTask(Task.g_taskKeepTime);

        SingleInstance<AutoPick>.instance.Stop();
        SingleInstance<TaskAutoProcess>.instance.Stop();
        SingleInstance<LocallySaveFile>.instance.Save();

        //停止发送心跳包
        MonoSingleInstanceDontDestroy<WinMain>.instance.EndSendHearttime();

        //离开语言房间
        MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.LeaveVoiceRoom();
        MonoSingleInstanceDontDestroy<IMInterface>.instance.LeaveAllRoom();
    }

    /// <summary>
    /// 清除缓存
    /// </summary>
    static void ClearCache()
    {
        //清除死亡状态
        MainCharacterDeadState.Clear();

        //清除UI状态
        SingleInstance<UIManager>.instance.ClearState();
        //清除UI层次
        SingleInstance<UIDepthControl>.instance.ClearDepth();
        // Resets per-role data managers before another role or server is entered; RecentServer and
        // ChoiceRole call this, while RepeatLogin does its own smaller teardown.
        SingleInstance<GameGlobalData>.instance.Destroy();
        SingleInstance<SMSManager>.instance.Destroy();
        SingleInstance<FriendManager>.instance.Destroy();
        SingleInstance<MailManager>.instance.Destroy();
        SingleInstance<RankingListDataManager>.instance.Destroy();
        SingleInstance<SIDM>.instance.Destroy();
        SingleInstance<ActivityManager>.instance.OnDestroy();
        SingleInstance<EndlessPurgatoryManager>.instance.Destroy();
        SingleInstance<TaskManager>.instance.OnDestroy();
        SingleInstance<OfflineRewardManager>.instance.Destroy();
        SingleInstance<UAuctionData>.instance.Destroy();
        SingleInstance<UArenaData>.instance.Destroy();
        SingleInstance<IntegralDataMgr>.instance.OnDestroy();

        SingleInstance<IntegralDataMgr>.instance.Destroy();
        SingleInstance<DailyManager>.instance.Destroy();
        SingleInstance<VIPHelper>.instance.Destroy();
        SingleInstance<HighAwardsManager>.instance.Destroy();

        SingleInstance<TipsManager>.instance.Destroy();
        SingleInstance<Helpers>.instance.Destroy();
        SingleInstance<EquipIntensifyEffect>.instance.Destroy();
        SingleInstance<TeamManager>.instance.Destroy();
        SingleInstance<WorshipSystemManager>.instance.Destroy();
        SingleInstance<SystemSettingManager>.instance.Destroy();

        // The main character may be absent. Its control is destroyed before the player, pet,
        // monster and character managers are cleared.
        if (MonoSingleInstanceNoCreate<MainCharacter>.instance != null)
        {
            //清除人物组件
            MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Destroy();
        }

        //清除玩家
        SingleInstance<PlayerManager>.instance.Clear();                
        //清除宠物
        SingleInstance<PetManager>.instance.Clear();
        //清除怪物
        SingleInstance<MonsterManager>.instance.Clear();

        //清除管理器
        SingleInstance<CharacterManager>.instance.Clear();
        SingleInstance<CharacterManager>.instance.Clear();
        //清除特效
        SingleInstance<ParticleSystemManager>.instance.Remove();
        SingleInstance<EffectManager>.instance.Remove();
        //清除对象池
        SingleInstance<PoolManager>.instance.Clear();

        SingleInstance<SevenDaysTargetDataManager>.instance.Destroy();      
    }

    /// <summary>
    /// 显示无法连接到服务器界面
    /// </summary>
    public static void OpenNotReachable()
    {
        // The confirm callback quits the application, so this dialog offers no retry.
        SingleInstance<UIManager>.instance.OpenUI<UICommonHint>()
            .SetHint(HintType.TwoButton, Helpers.Language(902412), Helpers.Language(70001), () =>
        {
            UnityEngine.Application.Quit();
        });
    }
    /// <summary>
    /// 关闭无法连接到服务器界面
    /// </summary>
    public static void CloseNotReachable()
    {
    }

    /// <summary>
    /// 打开等待界面
    /// </summary>
    public static void OpenHoldOn()
    {
        // Every connect in this class opens this overlay, and each connection result callback
        // closes it through CloseHoldOn.
        SingleInstance<UIManager>.instance.OpenUI<UIHoldOn>();        
    }

    /// <summary>
    /// 关闭等待界面
    /// </summary>
    public static void CloseHoldOn()
    {
        SingleInstance<UIManager>.instance.CloseUI<UIHoldOn>();        
    }

    /// <summary>
    /// 显示连接超时界面
    /// </summary>
    public static void OpenTimeout()
    {
        // Confirm clears both auto-login flags before RepeatLogin, so it always lands on GS_Login.
        SingleInstance<UIManager>.instance.OpenUI<UICommonHint>()
            .SetHint(HintType.TwoButton, Helpers.Language(902411), Helpers.Language(902413), () =>
        {
            Game.m_autoLogin = false;
            Game.m_autoLoginState = false;
            RepeatLogin();            
        });
    }

    /// <summary>
    /// 关闭连接超时界面
    /// </summary>
    public static void CloseTimeout()
    { 
    }


    /// <summary>
    /// 当被踢时提示界面
    /// </summary>
    public static void OpenCommonHint(string text, bool b = false)
    {
        MonoSingleInstanceDontDestroy<NetworkCheck>.instance.Clear();
        //清除断线状态
        MonoSingleInstanceDontDestroy<WinMain>.instance.EndSendHearttime();

        string str = text;

        // With b false, the shown text is one of two language entries, picked by whether useKey is
        // -1; with b true, it is the caller's text. For example, NetworkException passes the
        // exception text with b false, so a language entry appears instead.
        text = SingleInstance<ChoiceRoleData>.instance.useKey == -1 ? Helpers.Language(404023) : Helpers.Language(404024);
        text = b ? str : text;

        SingleInstance<UIManager>.instance.OpenUI<UICommonHint>()
           .SetHint(HintType.TwoButton, text, Helpers.Language(70001), () =>
        {
            // A useKey other than -1 means a reconnect key is held. The game server is dialled
            // again at the stored ip and port, and a c2gs_reconnect carrying the player id and key
            // is queued to run from GameServiceConnectionSuccessful.
            if (SingleInstance<ChoiceRoleData>.instance.useKey != -1)
            {                
                SingleInstance<MapServer>.instance.DisConnect();

                ls2c_sel_gameserver_ret data = SingleInstance<ServerDataManager>.instance.ipPort;
                if (data != null)
                {
                    GameServiceConnection(data.ip,data.port);
                    SingleInstance<ActionList>.instance.SetGameServer(() =>
                    {
                        c2gs_reconnect sel = new c2gs_reconnect();

                        sel.player_id = SingleInstance<ChoiceRoleData>.instance.usePlayerId;
                        sel.key = SingleInstance<ChoiceRoleData>.instance.useKey;                        
                        SingleInstance<MapServer>.instance.Send(sel, ProtoNetWorkMessage.GameCode.cmd_c2gs_reconnect);                                                
                        // The key is reset once sent, so a later drop takes the RepeatLogin branch
                        // instead.
                        SingleInstance<ChoiceRoleData>.instance.useKey = -1;
                        
                    });
                }
               
            }
            else
            {
                // Setting both flags before RepeatLogin makes it reconnect to the login server in
                // place when the game state is Game_Play; elsewhere it falls back to GS_Login.
                Game.m_autoLogin = true;
                Game.m_autoLoginState = true;
                RepeatLogin();                            
            }
        });

    }

    /// <summary>
    /// 关闭断线界面
    /// </summary>
    public static void CloseCommonHint(string text)
    {
        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
    }
}
