/*
 * Holds the client-side worship state: owned flower and egg counts, a model name, and one
 * WorshipData per worship type built from a global config string. The manager constructor splits
 * that string on ';' into one segment per type, and WorshipData splits each segment on ',' into
 * spend:honor tiers. SetWorshipData copies counts and remaining uses from a server message into
 * this state. WorshipSystem reads it back through flower, rottenEgg and GetWorshipData to draw its
 * rows and price the next worship.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorshipData
{
    /// <summary>
    /// Cost and honor of one tier; a default Spend holds zero for both.
    /// </summary>
    public struct Spend
    {
        private int m_spend;
        private int m_honor;
        public Spend(int spend, int honor)
        {
            m_spend = spend;
            m_honor = honor;
        }
        public int spend {
            get
            {
                return m_spend;
            }
            set
            {
                m_spend = value;
            }
        }
        public int honor
        {
            get
            {
                return m_honor;
            }
            set
            {
                m_honor = value;
            }
        }
    }

    private int m_surplus;  // 剩余次数；

    private Dictionary<int, Spend> m_spend;    // 膜拜消耗和荣耀（Key从1开始自增）

    /// <summary>
    /// Keys each comma-separated entry by its position, starting from 1. An entry without exactly
    /// one colon is skipped but still uses up its position, so "5:1,x,20:3" yields keys 1 and 3 and
    /// a count of 2. int.Parse throws on non-numeric parts.
    /// </summary>
    public WorshipData(string s)
    {
        m_spend = new Dictionary<int, Spend>();
        string[] contents = s.Split(',');
        for (int i = 0; i < contents.Length; i++)
        {
            string[] spends = contents[i].Split(':');
            if (spends.Length == 2)
            {
                Spend spend = new Spend(int.Parse(spends[0]), int.Parse(spends[1]));
                m_spend.Add(i + 1, spend);
            }
        }
    }

    // 剩余次数
    public int surplus
    {
        get
        {
            return m_surplus;
        }
    }

    // 最大次数
    public int count
    {
        get
        {
            return m_spend.Count;
        }
    }

    // 将要消耗（累计膜拜完成后取最大次数消耗）
    public Spend willSpend
    {
        get
        {
            // Maps remaining uses to the tier of the next worship. With 3 tiers, surplus 3 gives
            // tier 1, surplus 1 gives tier 3, and surplus 0 gives tier 4, which GetSpend resolves
            // to the last tier.
            int times = m_spend.Count - m_surplus + 1;
            return GetSpend(times);
        }
    }

    // 设置剩余次数
    public void SetSurplus(int surplus)
    {
        m_surplus = surplus;
    }

    // 获取第index次的消耗和荣耀
    public Spend GetSpend(int index)
    {
        if (m_spend.ContainsKey(index))
        {
            return m_spend[index];
        }
        else if (m_spend.Count > 0)
        {
            // Falls back to the key equal to Count, which is the last tier when the keys run from
            // 1 to Count, as they do when every entry parsed.
            return m_spend[m_spend.Count];
        }
        else
        {
            // With no tiers, cost and honor are both zero.
            return new Spend();
        }
    }
}

// 膜拜信息管理
public class WorshipSystemManager : SingleInstance.SingleInstance<WorshipSystemManager>
{
    private int m_flower;   // 信物数量
    private int m_rottenEgg;    // 臭鸡蛋数量
    private Dictionary<Worship_Type, WorshipData> m_data;   // 膜拜数据
    private string m_modelName = string.Empty;    // 模型名称
    private GameObject m_3DEffect;
    private GameObject m_3DModel;

    /// <summary>
    /// The i-th ';' segment is stored under the Worship_Type whose value is i+1, so the segment
    /// order must follow the enum values.
    /// </summary>
    public WorshipSystemManager()
    {
        m_data = new Dictionary<Worship_Type, WorshipData>();
        string[] cards = Helpers.globalVariable.m_worshipCfg.Split(';');
        for (int i = 0; i < cards.Length; i++)
        {
            WorshipData data = new WorshipData(cards[i]);
            m_data.Add((Worship_Type)(i + 1), data);
        }
    }

    // 信物数量
    public int flower
    {
        get
        {
            return m_flower;
        }
        set
        {
            m_flower = value;
        }
    }
    // 臭鸡蛋数量
    public int rottenEgg
    {
        get
        {
            return m_rottenEgg;
        }
        set
        {
            m_rottenEgg = value;
        }
    }

    // 模型名称
    public string modelName
    {
        get
        {
            return m_modelName;
        }
        set
        {
            m_modelName = value;
        }
    }

    public GameObject effect3D
    {
        get
        {
            return m_3DEffect;
        }
        set
        {
            m_3DEffect = value;
        }
    }
    public GameObject model3D
    {
        get
        {
            return m_3DModel;
        }
        set
        {
            m_3DModel = value;
        }
    }

    // 膜拜数据
    public void SetWorshipData(ProtoNetWorkMessage.gs2c_worship_info msg)
    {
        // Types with no configured data are skipped, so the message field for a missing type is
        // ignored.
        m_flower = msg.flower_count;
        m_rottenEgg = msg.egg_count;

        WorshipData data = GetWorshipData(Worship_Type.Flower);
        if (data != null)
        {
            data.SetSurplus(msg.flower_give_left);
        }
        data = GetWorshipData(Worship_Type.RottenEgg);
        if (data != null)
        {
            data.SetSurplus(msg.egg_give_left);
        }
        data = GetWorshipData(Worship_Type.Coin);
        if (data != null)
        {
            data.SetSurplus(msg.coin_worship_left);
        }
        data = GetWorshipData(Worship_Type.Gold);
        if (data != null)
        {
            data.SetSurplus(msg.treasure_worship_left);
        }
    }

    // 获取膜拜数据
    public WorshipData GetWorshipData(Worship_Type type)
    {
        // Returns null for a type with no config segment; each caller shown here checks for null.
        return m_data.ContainsKey(type) ? m_data[type] : null;
    }
}
