/*
 * Keeps the drops currently on the ground, keyed by server ID. Add takes a pooled DropItem and
 * initializes it; Del and Clear destroy items before removing them from the dictionary; Get
 * returns null for an unknown ID.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;
using Common.Pool.Unity;
using DropItems;


/// <summary>
/// 管理掉落在地上的物品
/// </summary>
public class DropItemManager : SingleInstance<DropItemManager>
{
    private Dictionary<long, DropItem> m_dic;

    public DropItemManager()
    {
        m_dic = new Dictionary<long, DropItem>();
    }

    /// <summary>
    /// Exposes the live dictionary rather than a copy, so callers see and can change the same
    /// entries.
    /// </summary>
    public Dictionary<long, DropItem> Dic { get { return m_dic; } }

    public void Add(long serverID, Vector3 pos, int itemID, long OwnerId)
    {
        // A duplicate server ID is ignored, and the existing drop keeps its original position and
        // item.
        if (!m_dic.ContainsKey(serverID))
        {
            DropItem dropItem = PoolManager.instance.Spawn<DropItem>("");
            dropItem.SetInfo(serverID, pos, itemID, OwnerId);
            m_dic.Add(serverID, dropItem);
        }
    }

    /// <summary>
    /// 删除掉落物
    /// </summary>
    /// <param name="serverID"></param>
    public void Del(long serverID)
    {
        DropItem dropItem;
        if (m_dic.TryGetValue(serverID, out dropItem))
        {
            dropItem.Destroy();
            m_dic.Remove(serverID);
        }
    }

    public DropItem Get(long serverID)
    {
        DropItem dropItem = null;
        m_dic.TryGetValue(serverID, out dropItem);
        return dropItem;
    }

    public void Clear()
    {
        foreach (KeyValuePair<long, DropItem> pair in m_dic)
        {
            pair.Value.Destroy();
        }
        m_dic.Clear();
    }
}
