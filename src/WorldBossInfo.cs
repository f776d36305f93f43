/*
 * Keeps the live state of each configured world boss as one WorldBossInfo per WorldBossDefManager
 * entry, keyed by definition id. Server boss updates set the boss to alive or killed and raise
 * Ref_WorldListState so list rows refresh. GetList returns only the bosses that the current server
 * level limit allows.
 */
using System.Collections.Generic;
using SingleInstance;

public class WorldBossInfo
{
    /// <summary>
    /// Set only while the boss is dead. ChangeBossState clears it to null when the boss is alive.
    /// </summary>
    public SystemTimeSpan m_count;
    public WorldBossDef m_def;
    public bool m_bAlive;
    public int m_line;
}

public class WorldBossManager : SingleInstance<WorldBossManager>
{
    Dictionary<int , WorldBossInfo> m_data;
    List<WorldBossInfo> m_list;

    public WorldBossManager()
    {
        m_data = new Dictionary<int, WorldBossInfo>();
        m_list = new List<WorldBossInfo>();
        foreach (var item in WorldBossDefManager.instance.data)
        {
            WorldBossInfo info = new WorldBossInfo();
            info.m_def = item.Value;
            m_data.Add((int)item.Key, info);
        }
    }

    public void ChangeBossState(ProtoNetWorkMessage.boss_info monster)
    {
        WorldBossInfo info = null;
        if (m_data.TryGetValue((int)monster.monster_data_id, out info))
        {
            // State 1 marks the boss alive on line_id. Any other state marks it killed and starts
            // the countdown from next_time. Unknown ids change nothing but still raise the refresh
            // event.
            if (monster.state == 1)
            {
                info.m_bAlive = true;
                info.m_count = null;
                info.m_line = monster.line_id;
            }
            else
            {
                info.m_bAlive = false;
                info.m_count = new SystemTimeSpan(monster.next_time);
            }
        }

        UIEventManager.instance.OnEvent(UIEventEnum.Ref_WorldListState);
    }


    public List<WorldBossInfo> GetList()
    {
        // The same list instance is cleared and refilled on every call, so a list returned earlier
        // changes with the next call.
        m_list.Clear();

        foreach (KeyValuePair<int, WorldBossInfo> item in m_data)
        {
            if (item.Value.m_def.m_minlevel > Helpers.instance.curServerLvLimit)
            {
                continue;
            }
            m_list.Add(item.Value);
        }

        return m_list;
    }


    /// <summary>
    /// Checks every entry, including bosses that GetList filters out by level.
    /// </summary>
    public bool HavBossAlive()
    {
        foreach (WorldBossInfo item in m_data.Values )
        {
            if (item.m_bAlive)
            {
                return true;
            }
        }
        return false;
    }
}
