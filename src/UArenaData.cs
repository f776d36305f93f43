/*
 * Holds the client's arena state as a singleton. The constructor parses semicolon-separated config
 * strings into reward, VIP purchase and price tables, and the Analysis methods copy server
 * messages into the challenger and battle-report lists. AnalysisArenaOpen replaces everything and
 * then raises ArenaOpen and ArenaReminder; AnalysisArenaChange replaces only the challengers, and
 * AnalysisArenaMsg appends one report, neither raising an event. GetCoinNum and GetBindGoldNum
 * price the next challenge purchase from the count already bought.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using System;
using System.Collections.Generic;
using System.Linq;

public class UArenaData : SingleInstance<UArenaData> 
{
    /// <summary>
    /// These three fields take msg.challenges, msg.buy_challenges and msg.my_rank from the last
    /// open message.
    /// </summary>
    private int m_degree;

    private int m_buynum;

    private int m_rank;

    /// <summary>
    /// 参孝和人列表
    /// </summary>
    private List<Challenge_Player> m_challenge_players;

    /// <summary>
    /// 战报列表
    /// </summary>
    private List<Challenge_Msg> m_challenge_msgs;

    /// <summary>
    /// 奖励预览
    /// </summary>
    public List<int> Rewards = new List<int>();

    /// <summary>
    /// 奖励挑战信息
    /// </summary>
    public Dictionary<int, int> MsgReward = new Dictionary<int, int>();

    /// <summary>
    /// 机器人技能列表
    /// </summary>
    public List<int> RobotSkill = new List<int>();

    /// <summary>
    /// Vip可购买挑战次数集合
    /// </summary>
    public List<int> VipCanBuyNum = new List<int>() ;

    /// <summary>
    /// 需要花费金币集合
    /// </summary>
    public List<int> BuyNumGold = new List<int>();

    /// <summary>
    /// 需要花费绑定金币集合
    /// </summary>
    public List<int> BuyNumBindGold = new List<int>();

    //广播循环次数
    public int m_time;

    //广播事件轮回
    public TimeTask m_tiemEvent;

    //广播数据
    public bool m_currentValue = false;

    public string m_currentplayername = string.Empty;

    /// <summary>
    /// Each config string is split on ';' and every piece is parsed with int.Parse, so "10;20;30"
    /// gives [10, 20, 30]. An empty piece, such as one left by a trailing ';', throws.
    /// </summary>
    public UArenaData()
    {
        m_challenge_players = new List<Challenge_Player>();
        m_challenge_msgs = new List<Challenge_Msg>();

        #region 读表数据存储

        Rewards.Clear();
        string[] llist = Helpers.globalVariable.m_arenaReward.Split(';');
        for (int i=0; i< llist.Length; i++)
        {
            Rewards.Add(int.Parse(llist[i]));
        }

        VipCanBuyNum.Clear();
        string[] lllist = Helpers.globalVariable.m_arena_vipbuycount.Split(';');
        for (int i = 0; i < lllist.Length; i++)
        {
            VipCanBuyNum.Add(int.Parse(lllist[i]));
        }

        BuyNumGold.Clear();
        string[] llllist = Helpers.globalVariable.m_arena_buyprice.Split(';');
        for (int i = 0; i < llllist.Length; i++)
        {
            BuyNumGold.Add(int.Parse(llllist[i]));
        }

        BuyNumBindGold.Clear();
        string[] lllllist = Helpers.globalVariable.m_arena_bind_buyprice.Split(';');
        for (int i = 0; i < lllllist.Length; i++)
        {
            BuyNumBindGold.Add(int.Parse(lllllist[i]));
        }
        #endregion
    }


    public int Degree 
    {
        get { return m_degree; }
        set { m_degree = value; }
    }

    /// <summary>
    /// Used as the index into BuyNumGold and BuyNumBindGold.
    /// </summary>
    public int BuyNum
    {
        get { return m_buynum; }
        set { m_buynum = value; }

    }

    /// <summary>
    /// 排名
    /// </summary>
    public int Rank
    { 
        // Rank has no setter and changes only through AnalysisArenaOpen.
        get { return m_rank; } 
    }

    /// <summary>
    /// Returns the live list, so callers see it cleared and refilled by later messages.
    /// </summary>
    public List<Challenge_Player> Challenge_Players
    {
        get { return m_challenge_players; }
    }

    public List<Challenge_Msg> Challenge_Msgs
    {
        get { return m_challenge_msgs; }
    }

    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="msg"></param>
    public void AnalysisArenaOpen(gs2c_open_arena msg)
    {
        // Both lists are cleared before refilling, so an open message fully replaces the previous
        // state.
        m_challenge_players.Clear();

        m_challenge_msgs.Clear();

        m_degree = msg.challenges;
        m_rank = msg.my_rank;

        m_buynum = msg.buy_challenges;

        for (int i = 0; i < msg.players.Count; i++)
        {
            m_challenge_players.Add(new Challenge_Player(msg.players[i]));
        }

        for (int i = 0; i < msg.msg.Count; i++)
        {
            m_challenge_msgs.Add(new Challenge_Msg(msg.msg[i]));
        }

        // Events are raised after every field is filled, so handlers read the new values.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ArenaOpen);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ArenaReminder);
    }

    /// <summary>
    /// Only the challenger list is replaced; degree, rank, buy count and reports stay as they were,
    /// and no event is raised.
    /// </summary>
    public void AnalysisArenaChange(gs2c_change_arena msg)
    {
        m_challenge_players.Clear();

        for (int i = 0; i < msg.players.Count; i++)
        {
            m_challenge_players.Add(new Challenge_Player(msg.players[i]));
        }
    }

    /// <summary>
    /// Appends without clearing, so reports build up until the next open message.
    /// </summary>
    public void AnalysisArenaMsg(gs2c_end_arena msg)
    {
        m_challenge_msgs.Add(new Challenge_Msg(msg.msg));
    }


    //--------------------------------
    //获取需要金币数量
    public int GetCoinNum()
    {
        // Price of the next purchase, indexed by how many were already bought. With BuyNumGold
        // [10, 20, 30], buynum 2 gives 30 and buynum 3 gives -1, meaning no price is left.
        if (m_buynum >= BuyNumGold.Count)
            return -1;
        return BuyNumGold[m_buynum];
    }

    //获取需要绑定金币数量
    public int GetBindGoldNum()
    {
        // Same rule for bound gold, using its own table, whose length may differ from the gold
        // table.
        if (m_buynum >= BuyNumBindGold.Count)
            return -1;
        return BuyNumBindGold[m_buynum];
    }

    /// <summary>
    /// Sends an arena open request with no fields set.
    /// </summary>
    public void SendOpenMsg()
    {
        c2gs_open_arena lopenMsg = new c2gs_open_arena();

        SingleInstance<MapServer>.instance.Send(lopenMsg, GameCode.cmd_c2gs_open_arena);
    }
}

#region

/// <summary>
/// 挑战玩家
/// </summary>
public sealed class Challenge_Player
{
    /// <summary>
    /// 名字
    /// </summary>
    public string m_name = string.Empty;
    /// <summary>
    /// 排名
    /// </summary>
    public int m_rank;
    /// <summary>
    /// 玩家ID
    /// </summary>
    public long m_id;
    /// <summary>
    /// 等级
    /// </summary>
    public int m_level;
    /// <summary>
    /// 战斗力
    /// </summary>
    public int m_fight;
    /// <summary>
    /// 职业
    /// </summary>
    public int m_career;
    /// <summary>
    /// 武器
    /// </summary>
    public int m_weapon;
    /// <summary>
    /// 强化过的武器
    /// </summary>
    public int m_weapon_strong;
    /// <summary>
    /// 衣服
    /// </summary>
    public int m_coat;
    /// <summary>
    /// 翅膀
    /// </summary>
    public int m_wing;

    /// <summary>
    /// Copies the network challenger record field by field, storing player_id as m_id.
    /// </summary>
    public Challenge_Player(challenge_player info)
    {
        m_rank = info.rank;
        m_id = info.player_id;
        m_name = info.name;
        m_level = info.level;
        m_fight = info.fight;
        m_career = info.career;
        m_weapon = info.weapon;
        m_weapon_strong = info.weapon_strong;
        m_coat = info.coat;
        m_wing = info.wing;
    }
}

/// <summary>
/// 战报数据
/// </summary>
public sealed class Challenge_Msg
{
    public int m_win;

    public int m_rank;

    public string m_name = string.Empty;

    public string m_mirrorname = string.Empty;

    /// <summary>
    /// Copies the network battle report; m_win keeps the int as sent.
    /// </summary>
    public Challenge_Msg(challenge_msg info)
    {
        m_name = info.name;
        m_mirrorname = info.mirror_name;
        m_win = info.win;
        m_rank = info.rank;
    }
}

#endregion
