/*
 * Tracks the main character's active buffs by buff id in one shared instance, with Buff holding
 * each buff's definition, remaining time and an extra text parameter. Buffs arrive either one at a
 * time or as a list of server buff info, and each replaces any entry with the same id. Every Add
 * and Remove raises Refresh_Buff so the UI can redraw from GetBuffList.
 */
using System;
using System.Collections.Generic;
using SingleInstance;

public class Buff : IComparable
{
    private int m_id;
    private TimeCounter m_timeCounter;
    private float m_keepTime;
    private float m_totalTime;
    private BuffDef m_def;
    private string m_param = string.Empty;
    public Buff(int id, float time, float totalTime)
    {
        // The counter is created with the buff, so remaining time is measured from construction,
        // and replacing a buff restarts its countdown.
        this.m_timeCounter = new TimeCounter();
        m_def = BuffDefManager.instance.GetDataByID(id);
        m_id = id;
        m_keepTime = time;
        m_totalTime = totalTime;
    }

    public BuffDef def
    {
        get { return m_def; }
    }

    public string param
    {
        get { return m_param; }
        set { m_param = value; }
    }

    public float GetTime()
    {
        return m_keepTime-m_timeCounter.GetPassTime();
    }

    public string GetSpriteName()
    {
        return m_def.m_icon;
    }

    /// <summary>
    /// Elapsed fraction of the full duration: with keep time 30 and total 60, after 10 seconds this
    /// gives 1 - 20/60 ≈ 0.67.
    /// </summary>
    public float GetPre()
    {
        return 1 - GetTime() / m_totalTime;
    }

    public string GetInfo()
    {
        return m_def.m_desc;
    }

    public int CompareTo(object b)
    {
        var other = b as Buff;
        // Compares the other buff's time to this one's, so List.Sort puts the buffs with the most
        // time left first.
        return other.GetTime().CompareTo(GetTime());
    }
}

public class MainCharacterBuffs : SingleInstance<MainCharacterBuffs> 
{
    private Dictionary<int, Buff> m_buffs;

	public MainCharacterBuffs()
	{
        m_buffs = new Dictionary<int, Buff>();
	}

    public void Add(int id, float time, float totalTime, string param = "")
    {
        var buff = new Buff(id, time, totalTime);
        buff.param = param;
        if (!m_buffs.ContainsKey(id))
        {
            m_buffs.Add(id, buff);
        }
        else
        {
            m_buffs[id] = buff;
        }
        UIEventManager.instance.OnEvent(UIEventEnum.Refresh_Buff);
    }

    public void Add(System.Collections.Generic.IList<ProtoNetWorkMessage.player_buff_info> list)
    {
        foreach (var info in list)
        {
            // Server durations are in milliseconds, so a duration of 5000 becomes 5 seconds.
            var buff = new Buff(info.buff_id, info.duration * 1f / 1000f, info.total_time * 1f / 1000f);
            buff.param = info.power_percent.ToString();
            if (!m_buffs.ContainsKey(info.buff_id))
            {
                m_buffs.Add(info.buff_id,buff);
            }
            else
            {
                m_buffs[info.buff_id] = buff;
            }
        }
        UIEventManager.instance.OnEvent(UIEventEnum.Refresh_Buff);
    }

    public void Remove(int id)
    {
        if (m_buffs.ContainsKey(id))
        {
            m_buffs.Remove(id);
        }
        // The event fires even when the id was absent.
        UIEventManager.instance.OnEvent(UIEventEnum.Refresh_Buff);
    }

    public Buff GetBuff(int id)
    {
        Buff buff = null;
        if (m_buffs.ContainsKey(id))
        {
            buff = m_buffs[id];
        }
        return buff;
    }

    public bool HaveBuff(int id)
    {
        return m_buffs.ContainsKey(id);
    }

    public List<Buff> GetBuffList()
    {
        // Returns a sorted copy, so callers may reorder it without touching the stored buffs.
        var list = new List<Buff>(m_buffs.Values);
        list.Sort();
        return list;
    }

    public void Clear()
    {
        m_buffs.Clear();
    }
}
