/*
 * Fills a UINodeList of boss rows from WorldBossManager's filtered list, and rebuilds it on
 * Ref_WorldRef.
 */
using System.Collections.Generic;
using SingleInstance;

public class WorldBossList : UINodeList<UIWorldBossNode>
{
    protected override void Awake()
    {
        base.Awake();
        UIEventManager.instance.AddEvent(UIEventEnum.Ref_WorldRef, Ref);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        UIEventManager.instance.RemoveEvent(UIEventEnum.Ref_WorldRef, Ref);
    }


    public void Ref()
    {
        List<WorldBossInfo> list = WorldBossManager.instance.GetList();
        int length = list.Count;
        CreateNode(length);
        int i = 0;
        foreach (WorldBossInfo item in list)
        {
            if ( i == 0 )
            {
                // Boss 0 goes to the template node m_node, and boss i goes to m_createNode[i - 1].
                // For example, three bosses fill m_node, m_createNode[0] and m_createNode[1].
                m_node.SetInfo(item);
            }
            else
            {
                m_createNode[i-1].SetInfo(item);
            }
            i++;
        }
    }

    public void SeleteOne()
    {
        m_node.OnSelete(m_node.gameObject);
    }
}
