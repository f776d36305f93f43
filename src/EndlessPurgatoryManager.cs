/*
 * Singleton holding the client-side state of solo and team purgatory. The constructor builds every
 * layer from the config tables and parses, from global-variable strings, the upgrade ("promote")
 * cost and bonus steps, challenge-buy prices by purchase count and buy limits by VIP level. Init
 * fills progress from the server's gs2c_tower_info reply, which RequestFirstInit asks for until it
 * arrives. The success, fail and buy handlers then update layers, remaining tries and upgrade
 * level locally. Plus and TeamPlus recompute the shown bonus, next-step delta and cost whenever
 * the promote count changes.
 */
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;
using UnityCommon;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

/// <summary>
/// 炼狱管理类
/// </summary>
public class EndlessPurgatoryManager : SingleInstance<EndlessPurgatoryManager>
{
    /// <summary>
    /// 数据
    /// </summary>
    private Dictionary<int, EndlessPurgatoryData> m_data;
    /// <summary>
    /// 组队炼狱数据
    /// </summary>
    private Dictionary<int, EndlessPurgatoryData> m_teamData;
    /// <summary>
    /// 消耗数据
    /// </summary>
    private Dictionary<int, Spend> m_spend;
    /// <summary>
    /// 组队消耗数据
    /// </summary>
    private Dictionary<int, Spend> m_teamSpend;
    /// <summary>
    /// 各VIP等级可购买的次数
    /// </summary>
    private Dictionary<int, int> m_vipBuyCount;
    /// <summary>
    /// 组队炼狱各VIP等级可购买的次数
    /// </summary>
    private Dictionary<int, int> m_teamVipBuyCount;
    /// <summary>
    /// 购买炼狱价格，连续按照顺序购买
    /// </summary>
    private Dictionary<int, int> m_buyPrice;
    /// <summary>
    /// 绑定货币购买炼狱价格，连续按照顺序购买
    /// </summary>
    private Dictionary<int, int> m_bindBuyPrice;
    /// <summary>
    /// 组队炼狱购买价格，连续按照顺序购买
    /// </summary>
    private Dictionary<int, int> m_teamBuyPrice;
    /// <summary>
    /// 组队炼狱绑定货币购买价格，连续按照顺序购买
    /// </summary>
    private Dictionary<int, int> m_teamBindBuyPrice;
    /// <summary>
    /// 小于或等于最大通关数据
    /// </summary>
    private List<EndlessPurgatoryData> m_sweeps;
    /// <summary>
    /// 限制使用的道具
    /// (key:限制道具的id)
    /// </summary>
    private Dictionary<int, bool> m_limitUseProp;
    /// <summary>
    /// 当前炼狱进阶次数
    /// </summary>
    private int m_promote;
    /// <summary>
    /// 组队当前炼狱进阶次数
    /// </summary>
    private int m_teamPromote;
    /// <summary>
    /// 增加的属性
    /// </summary>
    private int m_plus;
    /// <summary>
    /// 组队增加的属性
    /// </summary>
    private int m_teamPlus;
    /// <summary>
    /// 与下一进阶的差值
    /// </summary>
    private int m_deltaPlus;
    /// <summary>
    /// 组队与下一进阶的差值
    /// </summary>
    private int m_teamDeltaPlus;
    /// <summary>
    /// 当前进阶花费
    /// </summary>
    private int m_cost;
    /// <summary>
    /// 组队当前进阶花费
    /// </summary>
    private int m_teamCost;
    /// <summary>
    /// 最大通关的层
    /// </summary>
    private int m_maxLayer;
    /// <summary>
    /// 组队炼狱最大通关的层
    /// </summary>
    private int m_teamMaxLayer;
    /// <summary>
    /// 当前通关的层
    /// </summary>
    private int m_currentLayer;
    /// <summary>
    /// 组队炼狱当前通关的层
    /// </summary>
    private int m_teamCurrentLayer;
    /// <summary>
    /// 显示的层数
    /// </summary>
    private int m_layer = 1;
    /// <summary>
    /// 组队炼狱显示的层数
    /// </summary>
    private int m_teamLayer = 1;
    /// <summary>
    /// 剩余的挑战次数
    /// </summary>
    private int m_surplus;
    /// <summary>
    /// 组队剩余挑战次数
    /// </summary>
    private int m_teamSurplus;
    /// <summary>
    /// 当前次数购买的次数
    /// </summary>
    private int m_currentBuyTime;
    /// <summary>
    /// 组队当前次数购买的次数
    /// </summary>
    private int m_teamCurrentBuyTime;
    /// <summary>
    /// 当前是否已经初始化了
    /// </summary>
    private bool m_isInit;
    /// <summary>
    /// 开始时，离开副本的类型
    /// </summary>
    private MapLifecycle_Type m_mapLifecycle;
    /// <summary>
    /// 炼狱扫荡的vip等级
    /// </summary>
    private int m_sweepVipLevel;
    /// <summary>
    /// 炼狱扫荡的玩家等级
    /// </summary>
    private int m_sweepLevel;
    /// <summary>
    /// 扫荡的提示
    /// </summary>
    private string m_sweepLevelTips;
    /// <summary>
    /// 炼狱类型
    /// </summary>
    private Purgatory_Type m_purgatoryType;
    /// <summary>
    /// 组队炼狱的奖励
    /// </summary>
    private List<PropData> m_teamProp;
    /// <summary>
    /// 副本等级
    /// </summary>
    private Purgatory_Star m_purgatoryStar;
    /// <summary>
    /// 波次
    /// </summary>
    private int m_wave;
    /// <summary>
    /// 组队炼狱奖励道具
    /// </summary>
    private Dictionary<int, PropData> m_teamWaveProp;
    /// <summary>
    /// 结束的类型
    /// </summary>
    private Purgatory_Type m_resultType;
    /// <summary>
    /// 延迟加载
    /// </summary>
    private TimeTask m_delay;

	public EndlessPurgatoryManager()
    {
        m_data = new Dictionary<int, EndlessPurgatoryData>();
        // Layers are keyed by their own layer number, so two config rows with the same number make
        // Dictionary.Add throw.
        foreach (KeyValuePair<int, Kilo_towerDef> each in Kilo_towerDefManager.instance.data)
        {
            EndlessPurgatoryData child = new EndlessPurgatoryData(each.Value);
            m_data.Add(child.purgatoryLayer, child);
        }

        m_teamData = new Dictionary<int, EndlessPurgatoryData>();
        foreach (KeyValuePair<int, TeamCopyDef> each in TeamCopyDefManager.instance.data)
        {
            EndlessPurgatoryData child = new EndlessPurgatoryData(each.Value);
            m_teamData.Add(child.purgatoryLayer, child);
        }

        GlobalVariableDef def = Helpers.globalVariable;
        m_spend = new Dictionary<int, Spend>();
        // Each ';'-separated entry becomes a Spend keyed from 1. For example, "10,5,0;20,12,0"
        // gives key 1 with cost 10 and plus 5, and key 2 with cost 20 and plus 12.
        if (def != null && !string.IsNullOrEmpty(def.m_kilo_tower))
        {
            string[] kilo_tower = def.m_kilo_tower.Split(';');
            for (int i = 0; i < kilo_tower.Length; i++)
            {
                Spend spend = new Spend(kilo_tower[i]);
                m_spend.Add(i + 1, spend);
            }
        }

        m_teamSpend = new Dictionary<int, Spend>();
        if (def != null && !string.IsNullOrEmpty(def.m_kilo_tower_team))
        {
            string[] teamKiloTower = def.m_kilo_tower_team.Split(';');
            for (int i = 0; i < teamKiloTower.Length; i++)
            {
                Spend spend = new Spend(teamKiloTower[i]);
                m_teamSpend.Add(i + 1, spend);
            }
        }

        m_buyPrice = new Dictionary<int, int>();
        // The price of the nth purchase is stored under n; the buy-spend properties look up the
        // count already bought plus one.
        if (def != null && !string.IsNullOrEmpty(def.m_kilo_tower_buyprice))
        {
            string[] buyPrice = def.m_kilo_tower_buyprice.Split(';');
            for (int i = 0; i < buyPrice.Length; i++)
            {
                m_buyPrice.Add(i + 1, int.Parse(buyPrice[i]));
            }
        }

        m_bindBuyPrice = new Dictionary<int, int>();
        if (def != null && !string.IsNullOrEmpty(def.m_kilo_tower_bind_buyprice))
        {
            string[] bindBuyPrice = def.m_kilo_tower_bind_buyprice.Split(';');
            for (int i = 0; i < bindBuyPrice.Length; i++)
            {
                m_bindBuyPrice.Add(i + 1, int.Parse(bindBuyPrice[i]));
            }
        }

        m_teamBuyPrice = new Dictionary<int, int>();
        if (def != null && !string.IsNullOrEmpty(def.m_kilo_tower_team_buyprice))
        {
            string[] buyPrice = def.m_kilo_tower_team_buyprice.Split(';');
            for (int i = 0; i < buyPrice.Length; i++)
            {
                m_teamBuyPrice.Add(i + 1, int.Parse(buyPrice[i]));
            }
        }

        m_teamBindBuyPrice = new Dictionary<int, int>();
        if (def != null && !string.IsNullOrEmpty(def.m_kilo_tower_team_bind_buyprice))
        {
            string[] bindBuyPrice = def.m_kilo_tower_team_bind_buyprice.Split(';');
            for (int i = 0; i < bindBuyPrice.Length; i++)
            {
                m_teamBindBuyPrice.Add(i + 1, int.Parse(bindBuyPrice[i]));
            }
        }


        // VIP buy tables are keyed from 0, so the key is the VIP level itself. "0;1;3" allows 3
        // purchases at VIP 2.
        m_vipBuyCount = new Dictionary<int, int>();
        if (def != null && !string.IsNullOrEmpty(def.m_kilo_tower_vipbuycount))
        {
            string[] buyTime = def.m_kilo_tower_vipbuycount.Split(';');
            for (int i = 0; i < buyTime.Length; i++)
            {
                m_vipBuyCount.Add(i, int.Parse(buyTime[i]));
            }
        }


        m_teamVipBuyCount = new Dictionary<int, int>();
        if (def != null && !string.IsNullOrEmpty(def.m_kilo_tower_team_vipbuycount))
        {
            string[] buyTime = def.m_kilo_tower_team_vipbuycount.Split(';');
            for (int i = 0; i < buyTime.Length; i++)
            {
                m_teamVipBuyCount.Add(i, int.Parse(buyTime[i]));
            }
        }

        m_sweeps = new List<EndlessPurgatoryData>();
        m_limitUseProp = new Dictionary<int, bool>();

        // Sweep settings need exactly three parts: VIP level, player level, and a language id
        // whose text is formatted with those two levels. Any other count leaves both levels at 0
        // and the tips null.
        string[] sweeps = Helpers.globalVariable.m_kilo_tower_sweep.Split(';');
        if (sweeps.Length == 3)
        {
            int.TryParse(sweeps[0], out m_sweepVipLevel);
            int.TryParse(sweeps[1], out m_sweepLevel);
            int temp = 0;
            int.TryParse(sweeps[2], out temp);
            m_sweepLevelTips = string.Format(Helpers.Language(temp), m_sweepVipLevel, m_sweepLevel);
        }

        m_teamProp = new List<PropData>();

        // One zero-count PropData is created per distinct item id across all team layers;
        // teamWaveProp reuses these as running totals.
        m_teamWaveProp = new Dictionary<int, PropData>();
        foreach (EndlessPurgatoryData each in m_teamData.Values)
        {
            for (int i = 0; i < each.prop.Count; i++)
            {
                if (!m_teamWaveProp.ContainsKey(each.prop[i].id))
                {
                    m_teamWaveProp.Add(each.prop[i].id, new PropData(each.prop[i].id, 0, false));
                }
            }
        }
	}
	
    #region 属性
    public int layers
    {
        get
        {
            return m_data == null ? 0 : m_data.Count;
        }
    }

    public int teamLayers
    {
        get
        {
            return m_teamData == null ? 0 : m_teamData.Count;
        }
    }

    public int plus
    {
        get
        {
            return m_plus;
        }
    }

    public int teamPlus
    {
        get
        {
            return m_teamPlus;
        }
    }

    public int deltaPlus
    {
        get
        {
            return m_deltaPlus;
        }
    }

    public int teamDeltaPlus
    {
        get
        {
            return m_teamDeltaPlus;
        }
    }

    public int cost
    {
        get
        {
            return m_cost;
        }
    }

    public int teamCost
    {
        get
        {
            return m_teamCost;
        }
    }

    public int maxLayer
    {
        get
        {
            return m_maxLayer;
        }
    }

    public int teamMaxLayer
    {
        get
        {
            return m_teamMaxLayer;
        }
        set
        {
            m_teamMaxLayer = value;
        }
    }

    public int currentLayer
    {
        get
        {
            return m_currentLayer;
        }
    }

    public int teamCurrentLayer
    {
        get
        {
            return m_teamCurrentLayer;
        }
    }

    public int layer
    {
        get
        {
            return m_layer;
        }
        set
        {
            m_layer = value;
        }
    }

    public int teamLayer
    {
        get
        {
            return m_teamLayer;
        }
        set
        {
            m_teamLayer = value;
        }
    }

    public int surplus
    {
        get
        {
            return m_surplus;
        }
    }

    public int teamSurplus
    {
        get
        {
            return m_teamSurplus;
        }
    }

    public bool isInit
    {
        get
        {
            return m_isInit;
        }
    }

    public int currentLayerMapId
    {
        get
        {
            EndlessPurgatoryData data = current;
            return data == null ? 0 : data.mapId;
        }
    }

    public int teamCurrentLayerMapId
    {
        get
        {
            EndlessPurgatoryData data = teamCurrent;
            return data == null ? 0 : data.teamMapId;
        }
    }

    public bool isMaxPlus
    {
        get
        {
            // The next step is GetSpend(m_promote + 1), so with three spend entries (keys 1 to 3)
            // there is no next step once m_promote reaches 3.
            return m_promote >= m_spend.Count;
        }
    }

    public bool isTeamMaxPlus
    {
        get
        {
            return m_teamPromote >= m_teamSpend.Count;
        }
    }

    public MapLifecycle_Type mapLifecycle
    {
        get
        {
            return m_mapLifecycle;
        }
    }

    public EndlessPurgatoryData current
    {
        get
        {
            // Null when the current layer has no entry, for example after SweepSuccess moves it
            // past the last cleared layer.
            return Get(m_currentLayer);
        }
    }

    public EndlessPurgatoryData teamCurrent
    {
        get
        {            
            // m_teamCurrentLayer is only ever set to 1 in this class.
            return GetTeam(m_teamCurrentLayer);
        }
    }

    public int currentBuyMaxTime
    {
        get
        {
            int vip = Helpers.playerData.m_vipLevel;
            // A VIP level missing from the table allows 0 purchases.
            return m_vipBuyCount.ContainsKey(vip) ? m_vipBuyCount[vip] : 0;
        }
    }

    public int teamCurrentBuyMaxTime
    {
        get
        {
            int vip = Helpers.playerData.m_vipLevel;
            return m_teamVipBuyCount.ContainsKey(vip) ? m_teamVipBuyCount[vip] : 0;
        }
    }

    public int currentBuyTime
    {
        get
        {
            return m_currentBuyTime;
        }
    }

    public int teamCurrentBuyTime
    {
        get
        {
            return m_teamCurrentBuyTime;
        }
    }

    public int currentBuySpend
    {
        get
        {            
            // After two purchases this reads key 3. Past the end of the table the price is 0.
            return m_buyPrice.ContainsKey(m_currentBuyTime + 1) ? m_buyPrice[m_currentBuyTime + 1] : 0;
        }
    }

    public int currentBindBuySpend
    {
        get
        {
            return m_bindBuyPrice.ContainsKey(m_currentBuyTime + 1) ? m_bindBuyPrice[m_currentBuyTime + 1] : 0;
        }
    }

    public int teamCurrentBuySpend
    {
        get
        {
            return m_teamBuyPrice.ContainsKey(m_teamCurrentBuyTime + 1) ? m_teamBuyPrice[m_teamCurrentBuyTime + 1] : 0;
        }
    }

    public int teamCurrentBindBuySpend
    {
        get
        {
            return m_teamBindBuyPrice.ContainsKey(m_teamCurrentBuyTime + 1) ? m_teamBindBuyPrice[m_teamCurrentBuyTime + 1] : 0;
        }
    }

    public List<EndlessPurgatoryData> sweeps
    {
        get
        {
            return m_sweeps;
        }
    }

    public int sweepVipLevel
    {
        get
        {
            return m_sweepVipLevel;
        }
    }

    public int sweepLevel
    {
        get
        {
            return m_sweepLevel;
        }
    }

    public string sweepLevelTips
    {
        get
        {
            return m_sweepLevelTips;
        }
    }

    public Purgatory_Type purgatoryType
    {
        get
        {
            return m_purgatoryType;
        }
        set
        {
            m_purgatoryType = value;
        }
    }

    public List<PropData> teamProp
    {
        get
        {
            return m_teamProp;
        }
    }

    public Purgatory_Star purgatoryStar
    {
        get
        {
            return m_purgatoryStar;
        }
        set
        {
            m_purgatoryStar = value;
        }
    }

    public int wave
    {
        get
        {
            return m_wave;
        }
        set
        {
            m_wave = value;
        }
    }

    public List<PropData> teamWaveProp
    {
        get
        {
            // Totals are rebuilt on every read. Every count is zeroed, then the rewards of team
            // layers 1 to m_wave - 1 are added. With m_wave 3, layers 1 and 2 are summed.
            foreach (PropData each in m_teamWaveProp.Values)
            {
                each.UpdateNumber(0);
            }

            for (int i = 1; i < m_wave; i++)
            {
                EndlessPurgatoryData wave = GetTeam(i);
                if (wave != null)
                {
                    foreach (PropData each in wave.prop)
                    {
                        if (m_teamWaveProp.ContainsKey(each.id))
                        {
                            m_teamWaveProp[each.id].UpdateNumber(m_teamWaveProp[each.id].number + each.number);
                        }
                    }
                }
            }

            // The list is new, but its PropData objects are the shared totals, so a later read
            // also changes the items in lists returned earlier.
            List<PropData> props = new List<PropData>();
            foreach (PropData each in m_teamWaveProp.Values)
            {
                props.Add(each);
            }
            return props;
        }
    }

    public Purgatory_Type resultType
    {
        get
        {
            return m_resultType;
        }
    }

    public TimeTask delay
    {
        get
        {
            return m_delay;
        }
        set
        {
            m_delay = value;
        }
    }
    #endregion

    //未初始化时请求初始化
    public void RequestFirstInit()
    {
        // Sends the request on every call until Init has run, so calls made before the reply
        // arrives each send again.
        if (!m_isInit)
        {
            c2gs_tower_info msg = new c2gs_tower_info();
            MapServer.instance.Send(msg, GameCode.cmd_c2gs_tower_info);
        }
    }

    //初始化当前游戏的层
    public void Init(gs2c_tower_info msg)
    {
        //炼狱
        m_maxLayer = msg.pass_layer;
        m_currentLayer = msg.cur_layer;
        SetSurplus(msg.remain_cnt);
        // The server count is one above the Spend keys. Server value 1 gives m_promote 0,
        // GetSpend(0) is null, so the bonus is 0 and the next step is key 1.
        m_promote = msg.promote - 1;
        m_currentBuyTime = msg.bought_cd_cnt;

        Plus(m_promote);

        //组队炼狱
        m_teamMaxLayer = msg.pass_team_layer;
        // The team current layer always restarts at 1 here; the message does not carry it.
        m_teamCurrentLayer = 1;
        SetTeamSurplus(msg.team_remain_cnt);
        m_teamPromote = msg.promote_team - 1;
        m_teamCurrentBuyTime = msg.team_bought_cd_cnt;

        TeamPlus(m_teamPromote);

        // Set last, after both modes are filled, so RequestFirstInit stops sending only once the
        // state is complete.
        m_isInit = true;
        DebugHelper.Log(DebugTypeEnum.System, msg.ToString(), true);
    }

    /// <summary>
    /// 设置增加的属性
    /// </summary>
    private void Plus(int currentPromote)
    {
        // Example with key 1 plus 5 and key 2 plus 12 cost 20: currentPromote 1 gives m_plus 5,
        // m_deltaPlus 7 and m_cost 20. With no next step, the delta and cost are 0.
        Spend current = GetSpend(currentPromote);
        m_plus = current == null ? 0 : current.plus;
        Spend spend = GetSpend(currentPromote + 1);
        if (spend != null)
        {
            m_deltaPlus = spend.plus - m_plus;
            m_cost = spend.cost;
        }
        else
        {
            m_deltaPlus = 0;
            m_cost = 0;
        }
    }

    private void TeamPlus(int currentPromote)
    {
        Spend current = GetTeamSpend(currentPromote);
        m_teamPlus = current == null ? 0 : current.plus;
        Spend spend = GetTeamSpend(currentPromote + 1);
        if (spend != null)
        {
            m_teamDeltaPlus = spend.plus - m_teamPlus;
            m_teamCost = spend.cost;
        }
        else
        {
            m_teamDeltaPlus = 0;
            m_teamCost = 0;
        }
    }

    /// <summary>
    /// 进阶成功
    /// </summary>
    public void PlusSuccess()
    {
        m_promote++;
        Plus(m_promote);
    }

    public void TeamPlusSuccess()
    {
        m_teamPromote++;
        TeamPlus(m_teamPromote);
    }

    /// <summary>
    /// 设置组队炼狱进阶次数
    /// </summary>
    public void SetTeamPlus(int promote)
    {
        // The value is used as given, without the minus one that Init applies to the server's
        // promote count.
        m_teamPromote = promote;
        TeamPlus(m_teamPromote);
    }

    /// <summary>
    /// 扫荡成功
    /// </summary>
    public void SweepSuccess()
    {
        m_sweeps.Clear();
        // Lists layers m_currentLayer to m_maxLayer inclusive, then moves past them. With current
        // 3 and max 5, layers 3, 4 and 5 are listed and current becomes 6.
        for (int i = m_currentLayer; i < m_maxLayer + 1; i++)
        {
            m_sweeps.Add(m_data[i]);
        }
        m_currentLayer = m_maxLayer + 1;
    }

    /// <summary>
    /// 挑战成功
    /// </summary>
    public void DekaronSuccess()
    {
        // The best layer grows only when the cleared layer lies beyond it. With max 4 and current
        // 5, max becomes 5 and current 6; with current 3, max stays 4.
        if (m_currentLayer > m_maxLayer)
        {
            m_maxLayer++;
        }
        
        m_currentLayer++;
        m_resultType = Purgatory_Type.Normal;

        // The new best layer is reported to the seven-day target progress.
        SevenDaysTargetDataManager.instance.ProgressChange((int)SevenDaysTarget_Para_Type.PurgatoryNumberGreater, m_maxLayer, false);
    }

    /// <summary>
    /// 挑战成功
    /// </summary>
    public void TeamDekaronSuccess()
    {
        // A team win only records which result screen applies; the team layers and tries stay
        // unchanged.
        m_resultType = Purgatory_Type.Team;
    }

    /// <summary>
    /// 炼狱挑战失败
    /// </summary>
    public void DekaronFail()
    {
        // A solo loss costs one try and sends the player back to layer 1 with the promote count at
        // 0.
        SetSurplus(m_surplus - 1);
        m_currentLayer = 1;
        m_promote = 0;
        Plus(m_promote);
        m_resultType = Purgatory_Type.Normal;
    }

    /// <summary>
    /// 组队炼狱挑战失败
    /// </summary>
    public void TeamDekaronFail()
    {
        m_teamPromote = 0;
        TeamPlus(m_teamPromote);
        m_resultType = Purgatory_Type.Team;
    }

    /// <summary>
    /// 购买剩余挑战次数成功
    /// </summary>
    public void SurplusSuccess()
    {
        SetSurplus(m_surplus + 1);
        // Raising the purchase count moves currentBuySpend on to the next price.
        m_currentBuyTime++;
    }

    /// <summary>
    /// 购买剩余挑战次数成功
    /// </summary>
    public void TeamSurplusSuccess()
    {
        SetTeamSurplus(m_teamSurplus + 1);
        m_teamCurrentBuyTime++;
    }

    /// <summary>
    /// 获取消耗，从初始为0开始计算
    /// </summary>
    private Spend GetSpend(int promote)
    {
        // Also returns null for 0 and negative counts, because the keys start at 1.
        return m_spend.ContainsKey(promote) ? m_spend[promote] : null;
    }

    /// <summary>
    /// 获取消耗，从初始为0开始计算
    /// </summary>
    private Spend GetTeamSpend(int promote)
    {
        return m_teamSpend.ContainsKey(promote) ? m_teamSpend[promote] : null;
    }

    /// <summary>
    /// 获取指定层
    /// </summary>
    public EndlessPurgatoryData Get(int layer)
    {
        return m_data.ContainsKey(layer) ? m_data[layer] : null;
    }

    /// <summary>
    /// 获取组队炼狱指定层
    /// </summary>
    public EndlessPurgatoryData GetTeam(int layer)
    {
        return m_teamData.ContainsKey(layer) ? m_teamData[layer] : null;
    }

    /// <summary>
    /// 设置离开副本的类型
    /// </summary>
    public void SetMapLifecycle(MapLifecycle_Type mapLifecycle)
    {
        m_mapLifecycle = mapLifecycle;
    }

    /// <summary>
    /// 设置当前已购买的次数
    /// </summary>
    public void SetBuyTime(int buyTime)
    {
        m_currentBuyTime = buyTime;
    }

    /// <summary>
    /// 设置组队当前已购买的次数
    /// </summary>
    public void SetTeamBuyTime(int buyTime)
    {
        m_teamCurrentBuyTime = buyTime;
    }

    /// <summary>
    /// 当前是否限制使用该道具
    /// </summary>
    public bool IsLimitUseProp(int propId)
    {
        // Only the presence of the key matters; the stored bool is not read.
        return m_limitUseProp.ContainsKey(propId);
    }

    /// <summary>
    /// 设置当前炼狱剩余挑战次数
    /// </summary>
    public void SetSurplus(int surplus)
    {
        // Clamped at 0, so losing with 0 tries left stays at 0 and raises no event.
        if (surplus < 0)
        {
            surplus = 0;
        }

        if (m_surplus != surplus)
        {
            m_surplus = surplus;
            // The reminder flag is true while either mode still has tries, so both setters send
            // the combined value.
            UIEventManager.instance.OnEvent<bool>(UIEventEnum.PurgatoryReminder, m_surplus > 0 || m_teamSurplus > 0);
        }
    }

    /// <summary>
    /// 设置组队炼狱剩余挑战次数
    /// </summary>
    public void SetTeamSurplus(int surplus)
    {
        if (surplus < 0)
        {
            surplus = 0;
        }

        if (m_teamSurplus != surplus)
        {
            m_teamSurplus = surplus;
            UIEventManager.instance.OnEvent<bool>(UIEventEnum.PurgatoryReminder, m_surplus > 0 || m_teamSurplus > 0);
        }
    }

    /// <summary>
    /// 设置组队炼狱的结算结果
    /// </summary>
    public void TeamResult(gs2c_team_copy_award msg)
    {
        m_purgatoryStar = (Purgatory_Star)msg.type;

        // Each result replaces the previous team reward list instead of adding to it.
        m_teamProp.Clear();
        for (int i = 0; i < msg.award.Count; i++)
        {
            PropData data = new PropData(msg.award[i].item_id, msg.award[i].item_number, false);
            m_teamProp.Add(data);
        }
    }

    /// <summary>
    /// 结算界面重启炼狱用
    /// </summary>
    public void ResetLayer()
    {
        // Restarting takes one try from both solo and team and puts both back on layer 1.
        SetSurplus(m_surplus - 1);
        m_currentLayer = 1;
        SetTeamSurplus(m_teamSurplus - 1);
        m_teamCurrentLayer = 1;
    }
}

/// <summary>
/// 购买消耗数据
/// </summary>
public class Spend
{
    /// <summary>
    /// 消耗
    /// </summary>
    private int m_cost;
    /// <summary>
    /// 增幅
    /// </summary>
    private int m_plus;

    /// <summary>
    /// Needs exactly three comma-separated parts, and the third is not used. "50,10,1" gives cost
    /// 50 and plus 10. Any other shape or a non-numeric part leaves a field at 0.
    /// </summary>
    public Spend(string str)
    {
        if (!string.IsNullOrEmpty(str))
        {
            string[] spend = str.Split(',');
            if (spend.Length == 3)
            {
                int.TryParse(spend[0], out m_cost);
                int.TryParse(spend[1], out m_plus);
            }
        }
    }

    public int cost
    {
        get
        {
            return m_cost;
        }
    }

    public int plus
    {
        get
        {
            return m_plus;
        }
    }
}

/// <summary>
/// 目标怪物数据
/// </summary>
public class TargetMonster
{
    /// <summary>
    /// 怪名字
    /// </summary>
    private string m_name;
    /// <summary>
    /// 目标数量
    /// </summary>
    private int m_targetNumber;
    /// <summary>
    /// 当前数量
    /// </summary>
    private int m_currentNumber;

    /// <summary>
    /// The kill count starts at 0 and is later set by CurrentPurgatoryData.
    /// </summary>
    public TargetMonster(string name, int number)
    {
        m_name = name;
        m_targetNumber = number;
    }

    public string name
    {
        get
        {
            return m_name;
        }
    }

    public int targetNumber
    {
        get
        {
            return m_targetNumber;
        }
    }

    public int currentNumber
    {
        get
        {
            return m_currentNumber;
        }
        set
        {
            m_currentNumber = value;
        }
    }
}
