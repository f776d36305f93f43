/*
 * Drives the client so that one state at a time runs the game. Init stores the instance in s_game,
 * records the start time, and creates the state machine and its shared GameStateData. It also ties
 * the Return_Login event to ReturnLogin and creates the IM and voice singletons. Each frame,
 * Update passes m_data to the state machine, processes messages and handles the Android back key;
 * FixedUpdate ticks timed tasks. After a long pause, OnResume drops both connections and shows a
 * hint whose button raises Return_Login, leading to ReturnLogin. GameDefaultSet holds constants
 * and state bit flags; GameGlobalData is the singleton holding per-session data objects.
 */
using System;
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon;

/// <summary>
/// Game.cs重新设计的思路是同一时刻之只有一个状态在管理游戏，通过
/// Game.cs的update()来进行不同状态之间的切换
/// </summary>
public class Game
{
    /// <summary>
    /// Set by Init and reset to null by GameDestroy, so it is non-null only between those calls.
    /// </summary>
    public static Game s_game = null;
    /// <summary>
    /// Holds DateTime.ToBinary output, which DateTime.FromBinary reads back; it is not a count of
    /// seconds.
    /// </summary>
    public static long s_startTime = 0l;
    /// <summary>
    /// Created in Init and passed to the state machine on every Update; null before Init.
    /// </summary>
    GameStateData m_data;

    //自动登陆器
    static public bool m_autoLogin = false;
    //标志当前是否已经自动登陆
    static public bool m_autoLoginState = false;
    static public int m_serverID;

    public void Init()
    {
        s_game = this;
        s_startTime = System.DateTime.Now.ToBinary();

        // Forces the state machine to exist before the first Update reaches it through Instance.
        SingleInstance<GameStateMachine>.GetInstance();
        m_data = new GameStateData();
        // TimeDisConnect raises Return_Login, so its confirm button ends up in ReturnLogin through
        // this subscription.
        SingleInstance<GameSpace.GameEventManager>.instance.AddEvent(GameEventEnum.Return_Login, ReturnLogin);

        MonoSingleInstanceDontDestroy<IMInterface>.GetInstance();
        MonoSingleInstanceDontDestroy<VoiceChatInterface>.GetInstance();
    }

    public static string IP = "192.168.100.201";
    public static int Port = 20011;

    public void Update()
    {
        // The current state updates before queued messages are processed in the same frame.
        SingleInstance<GameStateMachine>.Instance.Update(m_data);

        SingleInstance<MessageProcesser>.instance.Update();

        // Android only; the hint's first callback just closes it and the second quits the
        // application.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {

            var ui = SingleInstance<UIManager>.instance.OpenUI<UICommonHint>();
            int id = (int)HintType.exit;
            string str = SingleInstance<LanguageManager>.instance.GetValueById(70367);
            string t = SingleInstance<LanguageManager>.instance.GetValueById(70002);
            ui.SetHint((HintType)id, str, t, () => {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
            }, SingleInstance<LanguageManager>.instance.GetValueById(70001), () =>
            {
                Application.Quit();
             });
        }
    }

    /// <summary>
    /// Timed tasks, such as EnterGame's depth callback, are ticked at the fixed-update rate rather
    /// than per rendered frame.
    /// </summary>
    public void FixedUpdate()
    {
        SingleInstance<TimeTaskManager>.instance.Update();
    }

    public void GameDestroy()
    {
        // The guide data and the leave message go out before both servers are told to Over below;
        // ImmediatelySend is used for the leave message.
        UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.SendMessage();
        c2gs_leave_game need = new c2gs_leave_game();
        SingleInstance<MapServer>.instance.ImmediatelySend(need, GameCode.cmd_c2gs_leave_game);
        Debug.LogError("GameDestroy Send level Game");

        // Clearing the first-run flag before Save persists it, so later sessions skip the
        // first-time SDK event in EnterGame.AfterOnEnter.
        if (SingleInstance<LocallySaveFile>.instance.B_Frist)
            SingleInstance<LocallySaveFile>.instance.B_Frist = false;
        SingleInstance<GlobalServer>.GetInstance().Over();
        SingleInstance<MapServer>.GetInstance().Over();
        SingleInstance<LocallySaveFile>.instance.Save();
        s_game = null;
    }

    /**
     *判断游戏是否是从暂停状态恢复的，
     *如果从暂停状态回复，并且间隔时间超过60秒的话则会
     *返回主菜单界面。
     */
    public void OnResume(long pauseTime)
    {
        // A pause longer than 60 in Game_Play, Choice_Role, Create_Role or Choice_Server drops
        // both connections and shows the disconnect hint. In any other state nothing happens, not
        // even state.OnResume. Example: 61 during play disconnects; 30 just resumes the current
        // state.
        if(pauseTime > 60)
        {
            if (SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Game_Play))
            {
                SingleInstance<GlobalServer>.instance.DisConnect();
                SingleInstance<MapServer>.instance.DisConnect();
                TimeDisConnect();
            }
            else if (SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Choice_Role)
                || SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Create_Role)
                || SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Choice_Server))
            {
                SingleInstance<GlobalServer>.instance.DisConnect();
                SingleInstance<MapServer>.instance.DisConnect();
                TimeDisConnect();
            }
        }
        else
        {
            // Null when no state is active, so the resume call is skipped.
            GameState state = SingleInstance<GameStateMachine>.instance.GetState();
            if (state != null)
                state.OnResume();
        }
        
    }

    public void OnPause(long time)
    {
        GameState state = SingleInstance<GameStateMachine>.instance.GetState();
        if (state != null)
            state.OnPause();
    }

    /// <summary>
    /// The state switches to GS_Login first, then all UI and the monster, pet and player managers
    /// are cleared.
    /// </summary>
    public void ReturnLogin()
    {
        SingleInstance<GameStateMachine>.instance.NextState(new GS_Login());
        SingleInstance<UIManager>.instance.DelAllUI();
        
        SingleInstance<MonsterManager>.instance.Clear();
        SingleInstance<PetManager>.instance.Clear();
        SingleInstance<PlayerManager>.instance.Clear();
    }

    /// <summary>
    /// One-button hint; confirming raises Return_Login, which Init routed to ReturnLogin.
    /// </summary>
    public void TimeDisConnect()
    { 
        var ui = SingleInstance<UIManager>.instance.OpenUI<UICommonHint>();
        int id = (int)HintType.disconnect;
        string str = SingleInstance<Helpers>.instance.GetLanguageString(950041);
        string t = SingleInstance<Helpers>.instance.GetLanguageString(70001);
        ui.SetHint((HintType)id, str, t, () => {
            SingleInstance<GameSpace.GameEventManager>.instance.OnEvent(GameEventEnum.Return_Login);
        });
    }
}
public class GameDefaultSet
{
    //------------唯一变化量-----------------------
    static public readonly Vector3 s_cameraDir = new Vector3(1.0f, 1.0f, -1.0f); //初始方向;
    static public Quaternion s_controlKeyRotoation;

    static public readonly long s_delayTime = 300;

    //角色移动延迟时间
    static public readonly float s_moveDelayTime = 0.6f;
    //不管游戏角色和怪物都是1个技能槽

    static public readonly int s_skillSlotNumber = 10;

    //实体状态常数
    static public readonly int PARALYSIS_STATE = 2;
    /// <summary>
    /// These constants, with PARALYSIS_STATE above, are each a single bit (2 is bit 1, 128 bit 7, 1
    /// &lt;&lt; 13 is 8192). They therefore combine into one mask: DEAD_STATE | PK_STATE is 1152,
    /// and (mask &amp; DEAD_STATE) != 0 tests one state.
    /// </summary>
    static public readonly int VIP_STATE = 8;
    static public readonly int POISON_STATE = 16;
    static public readonly int TEAMLEADER_STATE = 32;
    static public readonly int ATTACK_COLORCHANGE_STATE = 64;
    static public readonly int DEAD_STATE = 128;
    static public readonly int INVISIBLE_STATE = 256;
    static public readonly int PK_STATE = 1024;
    static public readonly int SHIELD_STATE = 2048;
    static public readonly int SKILL_CRAZY = 1 << 13;
    static public readonly int IMMOBILIZED = 1 << 14;
    static public readonly int SILENCE = 1 << 15;
    /********************GC***************************/
    //---------GameView.cs所用数据----------------
    //游戏视角位置相对与人物头部的偏移
    static public float s_cameraAngle = 0f;
}
/// <summary>
/// The constructor creates each data object once, so the getters below return the same non-null
/// instances for the singleton's lifetime.
/// </summary>
public class GameGlobalData : SingleInstance<GameGlobalData>
{
    private UserData m_userData;
    private MapData m_mapData;
    private PlayerData m_playerData;
    private SettingData m_settingData;
    private CopyData m_copyData;
    public static string s_deviceType = string.Empty;

    public MessageCharacterController m_seleteChatacter;
    public static int s_paytype = 0;


    public GameGlobalData()
    {
        m_userData = new UserData();
        m_playerData = new PlayerData();
        m_mapData = new MapData();
        m_settingData = new SettingData();
        m_copyData = new CopyData();

		// Static, so every construction overwrites it with the lower-cased, trimmed device model.
		s_deviceType = SystemInfo.deviceModel.ToLower().Trim();
		
		Debug.Log("设备类型是:"+s_deviceType);
    }

    /***************************UserData非游戏数据类start***********************/
    //用户数据类
    public UserData userData
    {
        get { return m_userData; }
    }
    /********************end**************************/

    /***************************MapData地图数据类start***********************/
    public MapData mapData
    {
        get { return m_mapData; }
    }

    /********************end**************************/

    /***************************PlayerData主角数据类start***********************/
    public PlayerData playerData
    {
        get { return m_playerData; }
    }

    /********************end**************************/

    /***************************SettingData游戏设置数据类start***********************/
    //设置数据类
    public SettingData settingData
    {
        get { return m_settingData; }
    }
    /**********************************end**************************/
    /***************************CopyData副本数据类start***********************/
    //副本数据类
    public CopyData copyData
    {
        get { return m_copyData; }
    }
    /**********************************end**************************/


    public bool m_bShowUpFighting = false;
    public bool isEnterBoss = false;

    //是否显示玩家
    public bool m_isShowPlayerMesh = true;


    SettingTogType m_showPlayerLevel = SettingTogType.High;

    /// <summary>
    /// The setter raises ShowPlayerTypeChange only on an actual change; assigning the current value
    /// is silent.
    /// </summary>
    public SettingTogType ShowPlayerType
    {
        get { return m_showPlayerLevel; }
        set
        {
            if (m_showPlayerLevel != value)
            {
                m_showPlayerLevel = value;

                SingleInstance<Scene.SceneEventManager>.instance.OnEvent(Scene.SceneEventEnum.ShowPlayerTypeChange);
            }
        }
    }

    #region 物品选择数量
    public int[] m_expballUseCount = new int[3];
    #endregion
}
