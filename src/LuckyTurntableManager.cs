/*
 * Holds the client-side lucky turntable state as a singleton. This covers the depot keyed by slot
 * position, the prize pool, two capped record lists, the reel price and the shop id. The getters
 * hand out the stored collections themselves, so Depot and other readers see every later add,
 * change or removal. Depot additions and count increases post a NewMessage event with the item
 * name and the amount gained. No method here raises a depot refresh event.
 */
using System.Collections.Generic;

/// <summary>
/// 幸运转盘管理类
/// 单例
/// </summary>
public class LuckyTurntableManager : SingleInstance.SingleInstance<LuckyTurntableManager>
{
    // 仓库缓存
    private Dictionary<int, PropData> m_depot = new Dictionary<int,PropData>();
    // 奖池缓存
    private List<PropData> m_items = new List<PropData>();
    // 转盘记录
    private List<string> m_personalRecords = new List<string>();
    /// <summary>
    /// Like m_personalRecords, this list holds at most 50 entries, oldest first.
    /// </summary>
    private List<string> m_anybodyRecords = new List<string>();
    // 转盘价格
    private int m_reelPrice = 0;
    // 商店id
    private int m_shopId = 0;
    /// <summary>
    /// 仓库
    /// </summary>
    public Dictionary<int, PropData> depot
    {
        get
        {
            return m_depot;
        }
    }
    /// <summary>
    /// 奖池
    /// </summary>
    public List<PropData> items
    {
        get
        {
            return m_items;
        }
    }
    public List<string> personalRecords
    {
        get { return m_personalRecords; }
    }
    public List<string> anybodyRecords
    {
        get { return m_anybodyRecords; }
    }
    /// <summary>
    /// 转盘价格
    /// </summary>
    public int reelPrice
    {
        get
        {
            return m_reelPrice;
        }
        set
        {
            m_reelPrice = value;
        }
    }
    /// <summary>
    /// 商店id
    /// </summary>
    public int shopId
    {
        get
        {
            return m_shopId;
        }
        set
        {
            m_shopId = value;
        }
    }
    /// <summary>
    /// 增加
    /// </summary>
    public void AddToDepot(int itemId , int number , bool binding , int point)
    {
        // A point that is already present is ignored, so a duplicate add neither overwrites the
        // slot nor posts a message.
        if (!m_depot.ContainsKey(point))
        {
            PropData data = new PropData(itemId , number , binding );
            data.prop.PackagePos = point;
            // The key is the PackagePos that was just set from point, so the dictionary key always
            // matches the item's own position.
            m_depot.Add(data.prop.PackagePos, data);
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, 
                string.Format(Helpers.Language(906204), Helpers.instance.GetStringByQuality(data.def.m_name, (int)data.def.m_quality), number));
        }
    }
    /// <summary>
    /// 修改
    /// </summary>
    public void ChangeDepot(int point, int number)
    {
        if (m_depot.ContainsKey(point))
        {
            PropData data = m_depot[point];
            // The difference is taken before UpdateNumber overwrites the count. For example, a
            // count going from 3 to 5 gives 2, and the message reports 2. Drops and unchanged
            // counts update silently.
            int temp = number - data.number;
            data.UpdateNumber(number);
            if (temp > 0)
            {
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, 
                    string.Format(Helpers.Language(906204), Helpers.instance.GetStringByQuality(data.def.m_name, (int)data.def.m_quality), temp));
            }
        }
    }
    /// <summary>
    /// 移除
    /// </summary>
    public void RemoveFromDepot(int point)
    {
        // Removing an absent point does nothing.
        if (m_depot.ContainsKey(point))
        {
            m_depot.Remove(point);
        }
    }
    /// <summary>
    /// 个人记录
    /// </summary>
    public void AddPersonalRecords(string record)
    {
        // Turns the two characters "/n" into a real line break before storing.
        record = record.Replace("/n", "\n");
        m_personalRecords.Add(record);
        // Keeps the list at 50 entries by dropping the oldest one after each add.
        if (m_personalRecords.Count > 50)
        {
            m_personalRecords.RemoveAt(0);
        }
    }
    /// <summary>
    /// 全服记录
    /// </summary>
    public void AddAnybodyRecords(string record)
    {
        record = record.Replace("/n", "\n");
        m_anybodyRecords.Add(record);
        if (m_anybodyRecords.Count > 50)
        {
            m_anybodyRecords.RemoveAt(0);
        }
    }
}
