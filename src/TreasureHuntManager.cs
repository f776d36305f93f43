/*
 * Holds the client-side state of the treasure hunt: vault contents keyed by slot, points, hunt
 * counts and prices, the cost of one hunt in items, exchange entries and three record lists. Its
 * methods take packet data such as hunt_cfg and treasure_exchange_info, and the UI panels read the
 * state through the properties. The getters return the live collections, so a change made through
 * one reader is seen by every other reader.
 */
using ProtoNetWorkMessage;
using System.Collections.Generic;

public class TreasureHuntManager : SingleInstance.SingleInstance<TreasureHuntManager>
{
    /// <summary>
    /// 道具引导
    /// </summary>
    private List<PropData> m_showItems = new List<PropData>();
    /// <summary>
    /// 大奖引导
    /// </summary>
    private List<PropData> m_showPrizes = new List<PropData>();
    /// <summary>
    /// 个人记录
    /// </summary>
    private List<string> m_personlRecords = new List<string>();
    /// <summary>
    /// 全服记录
    /// </summary>
    private List<string> m_fullserverRecords = new List<string>();

    /// <summary>
    /// 次数
    /// </summary>
    private List<int> m_BtnType = new List<int>();
    /// <summary>
    /// 花费
    /// </summary>
    private List<int> m_BtnCostGold = new List<int>();

    /// <summary>
    /// 单次寻宝使用道具ID
    /// </summary>
    private int m_OneCostItemID;
    /// <summary>
    /// 单次寻宝所需道具需求数量
    /// </summary>
    private int m_OneCostItemNum;

    /// <summary>
    /// 宝库
    /// </summary>
    private Dictionary<int, PropData> m_treasureBag = new Dictionary<int, PropData>();
    /// <summary>
    /// 寻宝积分
    /// </summary>
    private int m_integral;

    /// <summary>
    /// 积分兑换道具
    /// </summary>
    private Dictionary<int, List<ExchangeData>> m_exchangeItemDic = new Dictionary<int, List<ExchangeData>>();
    /// <summary>
    /// 兑换列表
    /// </summary>
    private List<ExchangeData> m_redeemList = new List<ExchangeData>();
    /// <summary>
    /// 兑换记录
    /// </summary>
    private List<string> m_exchangeRecords = new List<string>();


    /// <summary>
    /// 道具引导
    /// </summary>
    public List<PropData> ShowItems
    { get { return m_showItems; } set { m_showItems = value; } }
    /// <summary>
    /// 大奖引导
    /// </summary>
    public List<PropData> ShowPrizes
    { get { return m_showPrizes; } set { m_showPrizes = value; } }
    /// <summary>
    /// 个人记录
    /// </summary>
    public List<string> PersonalRecords
    { get { return m_personlRecords; } set { m_personlRecords = value; } }
    /// <summary>
    /// 全服记录
    /// </summary>
    public List<string> FullServerRecords
    { get { return m_fullserverRecords; } set { m_fullserverRecords = value; } }
    /// <summary>
    /// The cost of one hunt is read-only here and is set only through OnceCostAndNum.
    /// </summary>
    public int CostItemID
    { get { return m_OneCostItemID; } }
    public int CostItemNum
    { get { return m_OneCostItemNum; } }
    public List<int> BtnType
    { get { return m_BtnType; } }
    public List<int> BtnCostGold
    { get { return m_BtnCostGold; } }
    /// <summary>
    /// 兑换记录
    /// </summary>
    public List<string> ExchangeRecords
    { get { return m_exchangeRecords; } set { m_exchangeRecords = value; } }
    /// <summary>
    /// 宝库
    /// </summary>
    public Dictionary<int, PropData> TreasureBag
    { get { return m_treasureBag; } set { m_treasureBag = value; } }
    /// <summary>
    /// 寻宝积分
    /// </summary>
    public int Integral
    { get { return m_integral; } set { m_integral = value; } }
    /// <summary>
    /// 积分兑换道具
    /// </summary>
    public Dictionary<int, List<ExchangeData>> ExchangeItemDic
    { get { return m_exchangeItemDic; } }
    /// <summary>
    /// 兑换列表
    /// </summary>
    public List<ExchangeData> RedeemList
    { get { return m_redeemList; } }


    /// <summary>
    /// Only the latest single-hunt item cost is kept; each call overwrites both values.
    /// </summary>
    public void OnceCostAndNum(hunt_pay_item item)
    {
        m_OneCostItemID = item.hunt_pay_item_id;
        m_OneCostItemNum = item.hunt_pay_item_num;
    }

    /// <summary>
    /// Replaces the counts and prices with the latest ones; the two lists stay aligned by index.
    /// </summary>
    public void InitBtnTypeAndCost(IList<hunt_cfg> costNum)
    {
        // Clearing first means an empty costNum leaves both lists empty instead of keeping the old
        // buttons.
        m_BtnType.Clear();
        m_BtnCostGold.Clear();
        foreach (var item in costNum)
        {
            m_BtnType.Add(item.hunt_num);
            m_BtnCostGold.Add(item.hunt_cost);
        }
    }

    /// <summary>
    /// 宝库添加道具
    /// </summary>
    public void AddToDepot(int itemId, int number, bool binding, int point)
    {
        // A slot that is already filled keeps its item and a duplicate add is ignored; ChangeDepot
        // is what changes the count of an existing slot.
        if (!m_treasureBag.ContainsKey(point))
        {
            PropData data = new PropData(itemId, number, binding);
            // The dictionary key is the slot read back from the prop after it is set, so it equals
            // point.
            data.prop.PackagePos = point;
            m_treasureBag.Add(data.prop.PackagePos, data);
        }
    }
    public void ChangeDepot(int point, int number )
    {
        // Count changes for slots that are not in the vault are ignored.
        if (m_treasureBag.ContainsKey(point))
        {
            PropData data = m_treasureBag[point];
            // v is the gain. A slot that goes from 3 to 5 gives v = 2 and a message naming the
            // item and 2; a drop or no change gives no message. The difference is taken before
            // UpdateNumber so that it still sees the old count.
            int v = number - data.number;
            data.UpdateNumber(number);

            if (v > 0)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(906204), SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(data.def.m_name, data.def.m_quality), v));
            }
        }
    }
    public void RemoveFromDepot(int point)
    {
        // Removing a slot that is not there does nothing.
        if (m_treasureBag.ContainsKey(point))
        {
            m_treasureBag.Remove(point);
        }
    }

    /// <summary>
    /// 添加个人记录
    /// </summary>
    public void AddPersonalRecords(string r)
    {
        m_personlRecords.Add(r);
        // Each record list keeps at most 50 entries. Adding the 51st drops the oldest one at index
        // 0, so the list stays in arrival order.
        if (m_personlRecords.Count > 50)
        {
            m_personlRecords.RemoveAt(0);
        }
    }

    /// <summary>
    /// 添加全服记录
    /// </summary>
    public void AddFullServerRecords(string s)
    {
        // This list has the same 50-entry limit as the personal records.
        m_fullserverRecords.Add(s);
        if (m_fullserverRecords.Count > 50)
        {
            m_fullserverRecords.RemoveAt(0);
        }
    }
    /// <summary>
    /// 添加兑换记录
    /// </summary>
    public void AddExchangeRecords(string s)
    {
        // Same 50-entry limit; UIRedeem shows these records by their list index.
        m_exchangeRecords.Add(s);
        if (m_exchangeRecords.Count > 50)
        {
            m_exchangeRecords.RemoveAt(0);
        }
    }

    /// <summary>
    /// 初始化兑换列表
    /// </summary>
    public void InitRedeems(IList<treasure_exchange_info> li)
    {
        // The list is replaced, not merged: one ExchangeData is built for each packet entry, in
        // packet order.
        m_redeemList.Clear();
        foreach (var item in li)
        {
            ExchangeData data = new ExchangeData(item);
            m_redeemList.Add(data);
        }
    }
}
