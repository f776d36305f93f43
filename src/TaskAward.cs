/*
 * Turns award configuration into display entries that hold an item id, icon, name, count, quality
 * and ItemDef. Build clears the list and adds the items for the player's current career, then the
 * shared items, then experience and gold as entries under fixed item ids when they are positive.
 */
using System;
using System.Collections.Generic;

using SingleInstance;

/// <summary>
/// 任务奖励
/// </summary>
public class TaskAward
{
    private int m_itemId;
    private string m_itemRes;
    private string m_itemName;
    private int m_number;
    private int m_quality;
    private ItemDef m_def;
    /// <summary>
    /// 构造函数私有化
    /// </summary>
    /// <param name="itemId">物品id</param>
    /// <param name="itemNumber">物品数量</param>
    private TaskAward(int itemId, int itemNumber)
    {
        // Used for experience and gold. When no ItemDef matches, the icon and name stay null and
        // quality stays 0, but the count is still kept.
        m_itemId = itemId;

        ItemDef itemDef = ItemDefManager.instance.GetDataByID(m_itemId);

        if (itemDef != null)
        {
            m_def = itemDef;

            m_itemRes = itemDef.m_bagicon;

            m_itemName = itemDef.m_name;

            m_quality = itemDef.m_quality;
        }

        m_number = itemNumber;
    }
    /// <summary>
    /// 构造函数私有化
    /// </summary>
    /// <param name="array">奖励物品配置字符串数组</param>
    private TaskAward(string[] array)
    {
        // Expects exactly four ','-separated fields: item id, count, a third field not read here,
        // and a flag. Any other length leaves every field at its default.
        if (array.Length == 4)
        {
            int.TryParse(array[0], out m_itemId);
            int.TryParse(array[1], out m_number);

            ItemDef itemDef = ItemDefManager.instance.GetDataByID(m_itemId);

            if (itemDef != null)
            {
                m_def = itemDef;

                m_itemRes = itemDef.m_bagicon;

                m_itemName = itemDef.m_name;

                m_quality = itemDef.m_quality;
            }
        }
    }
    #region 屬性訪問
    public int itemId
    {
        get { return m_itemId; }
    }
    public string itemRes
    {
        get { return m_itemRes; }
    }
    public string itemName
    {
        get { return m_itemName; }
    }
    public int number
    {
        get { return m_number; }
    }
    public int quality
    {
        get { return m_quality; }
    }
    public ItemDef def
    {
        get { return m_def; }
    }
    #endregion
    /// <summary>
    /// 构建任务奖励
    /// </summary>
    /// <param name="exp">奖励经验</param>
    /// <param name="glod">奖励金币</param>
    /// <param name="value">通用任务物品奖励字符串</param>
    /// <param name="warrior">战士任务物品奖励字符串</param>
    /// <param name="master">法师任务物品奖励字符串</param>
    /// <param name="taoist">道士任务物品奖励字符串</param>
    /// <param name="list">任务奖励物品数组</param>
    public static void Build(int exp, int glod, string value, string warrior, string master, string taoist, ref List<TaskAward> list)
    {
        // The list is cleared first, so each call rebuilds the list the Task passes in.
        list.Clear();

        // The career is read from the player's data at call time; a career with no case adds no
        // career-specific items.
        switch ((CommonEnum.Career_Type)(GameGlobalData.instance.playerData.m_info.m_career))
        {
            case CommonEnum.Career_Type.Warrior:
                foreach (string str in warrior.Split(';'))
                {
                    string[] strs = str.Split(',');

                    // Entries are kept only when they have four fields and the fourth is 0, so
                    // "3001,2,0,0;3002,1,0,1" adds only item 3001 with count 2. An empty string
                    // splits into one empty entry, which the length check skips.
                    if (strs.Length == 4 && int.Parse(strs[3]) == 0)//保底
                    {
                        list.Add(new TaskAward(strs));
                    }
                }
                break;
            case CommonEnum.Career_Type.Master:
                foreach (string str in master.Split(';'))
                {
                    string[] strs = str.Split(',');

                    if (strs.Length == 4 && int.Parse(strs[3]) == 0)//保底
                    {
                        list.Add(new TaskAward(strs));
                    }
                }
                break;
            case CommonEnum.Career_Type.Taoist:
                foreach (string str in taoist.Split(';'))
                {
                    string[] strs = str.Split(',');

                    if (strs.Length == 4 && int.Parse(strs[3]) == 0)//保底
                    {
                        list.Add(new TaskAward(strs));
                    }
                }
                break;
        }

        foreach (string str in value.Split(';'))
        {
            string[] strs = str.Split(',');

            if (strs.Length == 4 && int.Parse(strs[3]) == 0)//保底
            {
                list.Add(new TaskAward(strs));
            }
        }

        // Experience and gold are added last, each only when positive, using the item-id
        // constructor with the amount as the count.
        if (exp > 0)
        {
            list.Add(new TaskAward(80000005, exp));
        }

        if (glod > 0)
        {
            list.Add(new TaskAward(80000001, glod));
        }
    }
}
