/*
 * Creates, tracks and destroys traps by server ID. Add builds a Trap game unit and positions it;
 * Remove destroys one trap if the ID is known; Clear destroys all traps before emptying the
 * dictionary.
 */
using System.Collections.Generic;
using SingleInstance;
using Traps;
/// <summary>
/// 管理游戏内的陷阱
/// </summary>
public class TrapManager : SingleInstance<TrapManager>
{
    private Dictionary<long, Trap> m_dic;// 所有陷阱的字典


    public TrapManager()
    {
        m_dic = new Dictionary<long, Trap>();
    }


    /// <summary>
    /// 创建一个陷阱
    /// </summary>
    /// <param name="serverID">服务器储存ID</param>
    public void Add(long serverID, int id, UnityEngine.Vector3 pos)
    {
        Trap trap = UnityCommon.GameUnitCreater.CreateGameUnit<Trap>();
        trap.SetInfo(pos, id);
        // serverID must be unique, because Dictionary.Add throws on a duplicate, and by then the
        // new trap object already exists.
        m_dic.Add(serverID, trap);
    }
    /// <summary>
    /// 删除掉指定的陷阱
    /// </summary>
    public void Remove(long id)
    {
        Trap trap;
        if (m_dic.TryGetValue(id, out trap))
        {
            trap.Destroy();
            m_dic.Remove(id);
        }
    }

    /// <summary>
    /// 清空所有陷阱
    /// </summary>
    public void Clear()
    {
        foreach (KeyValuePair<long, Trap> pair in m_dic)
        {
            pair.Value.Destroy();
        }

        m_dic.Clear();
    }
}
