/*
 * Keeps the client state of the integral turntables and score shop. Send methods issue requests to
 * MapServer, and the matching Recaver methods replace the stored state from server replies and
 * then raise UI events. ScoreRemind drives the remind markers, UpdateTruntable and ShopingUpdate
 * refresh panels, and IntegralRotate carries a landing angle picked by Rotate. IntegralData loads
 * each wheel's sector scores from its definition, so a reported score can be mapped to a sector.
 * The CanScore and CanByScoreItem checks read this state for the remind markers.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;
using SingleInstance;

public class IntegralData
{
    public int ID;
    /// <summary>
    /// 种类
    /// </summary>
    public IntegralType Type;

    /// <summary>
    /// 已增加总积分
    /// </summary>
    public int Data;
    /// <summary>
    /// Score values of the wheel's sectors, one per ';' segment of the configured string. Stays
    /// null when no definition is found.
    /// </summary>
    public int[] Score;

    public int cost;
    public int use_num;
    public int get_score;
    /// <summary>
    /// Copies the server fields, then loads the cost and sector scores from the turntable
    /// definition for this id. Each segment contributes the first number NormalDecodeToInt returns,
    /// e.g. "100,1;200,1" gives [100, 200]. A parse failure is logged rather than thrown, and any
    /// entries not yet filled stay at 0.
    /// </summary>
    public IntegralData(score_info _info)
    {
        ID = _info.id;
        Type = (IntegralType)_info.type;
        get_score = _info.score;
        Data = _info.value;
        use_num = _info.use_time;
        var def = SingleInstance<IntegralturntableDefManager>.instance.GetDataByID(ID);
        if (def != null)
        {
            cost = def.m_cost;
            try
            {
                string[] str = def.m_score.Split(';');
                Score = new int[str.Length];
                for (int i = 0; i < Score.Length; i++)
                {
                    Score[i] = SingleInstance<Helpers>.instance.NormalDecodeToInt(str[i], ',')[0];
                }
            }
            catch (System.Exception error)
            {
                Debug.LogError(error.Message);
            }
        }
    }

    /// <summary>
    /// 更新转盘数据
    /// </summary>
    /// <param name="id"></param>
    public void Update(int id)
    {
        ID = id;
        // Cleared first, so a missing definition leaves null instead of the previous wheel's
        // scores. In that case cost keeps its old value.
        Score = null;
        var def = SingleInstance<IntegralturntableDefManager>.instance.GetDataByID(ID);
        if (def != null)
        {
            cost = def.m_cost;
            try
            {
                string[] str = def.m_score.Split(';');
                Score = new int[str.Length];
                for (int i = 0; i < Score.Length; i++)
                {
                    Score[i] = SingleInstance<Helpers>.instance.NormalDecodeToInt(str[i], ',')[0];
                }
            }
            catch(System.Exception error)
            {
                Debug.LogError(error.Message);
            }
        }
    }

    /// <summary>
    /// 获取积分的值得下标
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    public int GetScoreIndex(int score)
    {
        int result = 0;
        for (int i = 0; i < Score.Length; i++)
        {
            if (score.Equals(Score[i]))
            {
                result = i;
            }
        }
        return result;
    }
}


public class ShopingData
{
    public int Index;
    public int ItemID;
    public int Bind;
    public int Num;
    public int buy_Item;
    public int limit_buy_Item;
    public int Score;
    public ShopingData(score_shop_item_info info)
    {
        Index = info.index;
        ItemID = info.item_data_id;
        Bind = info.binded;
        Num = info.num;
        buy_Item = info.buy_times;
        limit_buy_Item = info.limit_buy_times;
        Score = info.score;
    }
}

public class IntegralDataMgr : SingleInstance<IntegralDataMgr>
{
    /// <summary>
    /// 所有转盘数据
    /// </summary>
    public Dictionary<IntegralType, IntegralData> AllIntergral;
    /// <summary>
    /// 所有积分商店物品数据
    /// </summary>
    public Dictionary<int, ShopingData> AllShopingItem;

    /// <summary>
    /// VIP获得积分
    /// IntegralType.vip
    /// </summary>
    public int vip_Integral;
    /// <summary>
    /// 等级获得积分
    /// IntegralType.level
    /// </summary>
    public int level_Integral;
    /// <summary>
    /// 充值获得积分
    /// IntegralType.pay
    /// </summary>
    public int pay_Integral;

    /// <summary>
    /// 消耗积分
    /// IntegralType.use
    /// </summary>
    public int cost_Integral;
    /// <summary>
    /// Shop score balance. Each shop-open or buy reply replaces it, and CanByScoreItem compares it
    /// against item prices.
    /// </summary>
    public int shopingAllScore;

    
    public bool BScoreIsOpen;
    public int m_yesterdayScore;

    public IntegralTyrntableActivity activity;

    public IntegralDataMgr()
    {
        // The as-cast gives null if the registered activity is of another type.
        // IntegralTyrntableActivity.Open later replaces this field.
        activity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.IntegralScore) as IntegralTyrntableActivity;
        AllIntergral = new Dictionary<IntegralType, IntegralData>();
        AllShopingItem = new Dictionary<int, ShopingData>();
        //插值角度
        arge.Add(0);
        arge.Add(-72);
        arge.Add(-144);
        arge.Add(-216);
        arge.Add(-288);
        arge.Add(-360);
    }

    /// <summary>
    /// 是否有积分可以使用
    /// </summary>
    public bool CanScore
    {
        get
        {
            foreach (var item in AllIntergral.Values)
            {
                // True when any wheel is unused (use_num 0) and the activity's end time is still
                // after the server time.
                if (item.use_num.Equals(0) && (activity.endTime - Helpers.serverTime) > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 是否有物品可以购买
    /// </summary>
    public bool CanByScoreItem
    {
        get
        {
            ShopingData Sdata;
            foreach (var item in AllShopingItem.Values)
            {
                Sdata = item;
                // True when any item is affordable and has purchases left. Balance 500, price 300,
                // limit 3 and bought 2 gives true; bought 3 gives false.
                if (shopingAllScore >= Sdata.Score && (Sdata.limit_buy_Item - Sdata.buy_Item) > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }


    /// <summary>
    /// Nulls the collections, so any later call that touches them throws NullReferenceException.
    /// </summary>
    public void OnDestroy()
    {
        arge.Clear();
        arge = null;
        AllIntergral.Clear();
        AllIntergral = null;
        AllShopingItem.Clear();
        AllShopingItem = null;
        vip_Integral = 0;
        level_Integral = 0;
        pay_Integral = 0;
        cost_Integral = 0;
        shopingAllScore = 0;
        BScoreIsOpen = false;

    }

    /// <summary>
    /// Returns null for a type that has no wheel.
    /// </summary>
    public IntegralData GetData(IntegralType _type)
    {
        IntegralData Idata = null;
        AllIntergral.TryGetValue(_type, out Idata);
        return Idata;
    }

    #region 发送打开转盘
    public void SendScoreOpen()
    {
        c2gs_score_open req = new c2gs_score_open();
        SingleInstance<MapServer>.instance.Send(req, GameCode.cmd_c2gs_score_open);
    }
    /// <summary>
    /// 响应打开转盘
    /// </summary>
    /// <param name="msg"></param>
    public void RecaverScoreData(gs2c_score_open msg)
    {
        // Rebuilds all wheels from the reply. Add throws if the reply lists the same type twice.
        AllIntergral.Clear();
        for (int i = 0; i < msg.info.Count; i++)
        {
            AllIntergral.Add((IntegralType)msg.info[i].type, new IntegralData(msg.info[i]));
            int value = msg.info[i].score;
            // Mirrors each wheel's score into its per-type field. Types other than these four live
            // only in AllIntergral.
            switch ((IntegralType)msg.info[i].type)
            {
                case IntegralType.vip:
                    vip_Integral = value;
                    break;
                case IntegralType.level:
                    level_Integral = value;
                    break;
                case IntegralType.pay:
                    pay_Integral = value;
                    break;
                case IntegralType.use:
                    cost_Integral = value;
                    break;
            }
        }
        m_yesterdayScore = msg.yesterday_score;
        // Both events fire after all state is updated, so listeners read the new values.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ScoreRemind);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.UpdateTruntable);
    }
    #endregion

    #region 发送转动
    /// <summary>
    /// 发送转动
    /// </summary>
    /// <param name="_type">转盘类型</param>
    public void SendScoreRotate(int _type)
    {
        var req = new ProtoNetWorkMessage.c2gs_score_rotate();
        req.type = _type;
        SingleInstance<MapServer>.instance.Send(req, GameCode.cmd_c2gs_score_rotate);
    }
    /// <summary>
    /// 响应转动
    /// </summary>
    /// <param name="msg"></param>
    public void RecaverScoreRotate(gs2c_score_rotate msg)
    {
        IntegralData idata;
        // An unknown wheel type is only logged, and no events fire for it.
        if (AllIntergral.TryGetValue((IntegralType)msg.type, out idata))
        {
            int value = msg.value;
            switch((IntegralType)msg.type)
            {
                case IntegralType.vip:
                    vip_Integral = value;
                    break;
                case IntegralType.level:
                    level_Integral = value;
                    break;
                case IntegralType.pay:
                    pay_Integral = value;
                    break;
                case IntegralType.use:
                    cost_Integral = value;
                    break;
            }
            // The same msg.value sets both the per-type field and get_score. It is then looked up
            // in Score to choose the landing sector's angle.
            idata.get_score = msg.value;
            idata.use_num = msg.use_time;
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ScoreRemind);
            //转盘数据已转移到客户端 客户端的相应转动动画已全部转移到上层
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.IntegralRotate, Rotate(idata.GetScoreIndex(msg.value)), (IntegralType)msg.type);
        }
        else
        {
            Debug.LogError("转盘单次转动数据出错,没找到对应类型的转盘数据");
        }
        // Runs whether or not the type was found. It writes the cost into the use wheel's Data
        // through the indexer, which needs that entry to exist.
        AllIntergral[IntegralType.use].Data = msg.cost;
    }
    #endregion

    #region 转盘更新
    /// <summary>
    /// 强制更新
    /// </summary>
    /// <param name="msg"></param>
    public void RecaverScoreUpdate(gs2c_score_update msg)
    {
        // Both lines use the indexer, so the type must already be in AllIntergral from an open
        // reply. Update reloads the definition for the new id.
        AllIntergral[(IntegralType)msg.type].Update(msg.id);
        AllIntergral[(IntegralType)msg.type].Data = msg.value;
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.UpdateTruntable);
    }
    #endregion

    #region 积分商场
    /// <summary>
    /// 发送积分商店打开
    /// </summary>
    public void SendScoreShopOpen()
    {
        c2gs_score_shop_open req = new c2gs_score_shop_open();
        SingleInstance<MapServer>.instance.Send(req, GameCode.cmd_c2gs_score_shop_open);
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="Index">物品Index</param>
    /// <param name="buyNum">购买数量</param>
    public void SendScoreShopBuy(int Index, int buyNum)
    {
        c2gs_score_shop_buy req = new c2gs_score_shop_buy();
        req.index = Index;
        req.times = buyNum;
        SingleInstance<MapServer>.instance.Send(req, GameCode.cmd_c2gs_score_shop_buy);
    }

    /// <summary>
    /// 响应积分商店打开
    /// </summary>
    /// <param name="msg"></param>
    public void RecaverScoreShopOpen(gs2c_score_shop_open msg)
    {
        shopingAllScore = msg.total_score;
        // Keyed by item index; a duplicate index in one reply makes Add throw.
        AllShopingItem.Clear();
        for (int i = 0; i < msg.infos.Count; i++)
        {
            AllShopingItem.Add(msg.infos[i].index, new ShopingData(msg.infos[i]));
        }
        // ShopingUpdate carries true here and false after a buy, so listeners can tell a full
        // reload from a purchase.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopingUpdate, true);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.UpdateTruntable);
    }

    /// <summary>
    /// 响应积分购买
    /// </summary>
    /// <param name="msg"></param>
    public void RecaverScoreShopBuy(gs2c_score_shop_buy msg)
    {
        // An index not in the dictionary is ignored, but the balance is still updated.
        if (AllShopingItem.ContainsKey(msg.index))
        {
            AllShopingItem[msg.index].buy_Item = msg.buy_times;
        }
        shopingAllScore = msg.score;
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopingUpdate, false);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.UpdateTruntable);
    }
    #endregion

    List<float> arge = new List<float>();

    /// <summary>
    /// Returns a random angle between arge[Index] - 10 and arge[Index + 1] + 10, which is the
    /// sector plus 10° past each edge; Index 1 gives bounds -82 and -134. An index at or beyond the
    /// list size returns 0.1.
    /// </summary>
    float Rotate(int Index)
    {
        if(Index >= arge.Count)
        {
            return 0.1f;
        }
        return UnityEngine.Random.Range(arge[Index] -10f ,arge[Index +1] +10f);
    }
}
