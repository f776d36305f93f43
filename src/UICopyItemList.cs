/*
 * Fills a fixed set of serialized reward cells from the selected copy map's reward list whenever
 * the copy-select UI event fires, then lays out the grid again. Awake subscribes SetList and
 * OnDestroy unsubscribes it.
 */
using System;
using System.Linq;
using UnityEngine;
using SingleInstance;
using UnityCommon.DebugTools;

public class UICopyItemList : MonoBehaviour
{
    [SerializeField]
    UICopyItem[] m_list;
    [SerializeField]
    UIGrid m_grid;

    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SetList);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SetList);
    }

    void SetList(CopyMap map)
    {
        int length = m_list.Length;
        for (int i = 0; i < length; i++)
        {
            // Cells beyond the map's reward count are hidden, and rewards beyond the cell count
            // are not shown; with 5 cells and 3 rewards, cells 0 to 2 show.
            if (i < map.m_reward.Count)
            {
                m_list[i].gameObject.SetActive(true);
                CopyMapReward rdata = map.m_reward[i];
                ItemDef def = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(rdata.m_itemID);
                // A missing item definition logs an error and leaves the active cell showing
                // whatever it showed before.
                if (def == null)
                {
                    DebugHelper.LogError(DebugTypeEnum.Default, "策划配的物品 ID" + rdata.m_itemID + " 没找到,报BUG，找策划", true);
                }
                else
                {
                    m_list[i].SetIcon(def.m_bagicon, rdata.m_number, def.m_quality, rdata.m_itemID);
                }
            }
            else
            {
                m_list[i].gameObject.SetActive(false);
            }
        }
        m_grid.Reposition();
    }
}
