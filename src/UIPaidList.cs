/*
 * Keeps one PaidNode per package in a scrolling grid: Refresh rebuilds the nodes from a pay list
 * by cloning the serialized node, and RefreshNode fills them and restores a pending selection.
 * Both run from broadcasts, and RefreshNode must follow a Refresh of a list at least as long,
 * since it indexes the list by node.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;
using System;

public class UIPaidList : MonoBehaviour 
{

    [SerializeField]
    private PaidNode m_node;
    [SerializeField]
    private UIScrollView m_view;
    [SerializeField]
    private UIGrid m_grid;

    PaidNode[] m_createNode;
    /// <summary>
    /// 1-based index of an entry to auto-select on the next RefreshNode; 0 means none, and 3
    /// selects the third node.
    /// </summary>
    [HideInInspector]
    public static int SeleteIndex;

    void Awake()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<List<Pay>>(VIPBroadcast.Refresh_PaidList, Refresh);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<List<Pay>>(VIPBroadcast.Refresh_PaidNode, RefreshNode);
    }

    void OnDestroy()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<List<Pay>>(VIPBroadcast.Refresh_PaidList, Refresh);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<List<Pay>>(VIPBroadcast.Refresh_PaidNode, RefreshNode);
    }

    void Refresh(List<Pay> list)
    {
        int num = list.Count;
        if (m_createNode != null)
        {
            int length = m_createNode.Length;
            // Destruction starts at 1 because slot 0 is the serialized template node, which is
            // reused rather than cloned.
            for (int i = 1; i < length; i++)
            {
                DestroyImmediate(m_createNode[i].gameObject);
            }

            m_createNode = null;
        }
        m_createNode = new PaidNode[num];
        m_createNode[0] = m_node;

        int j = 1;
        while (j < num)
        {
            PaidNode pai = Instantiate(m_node) as PaidNode;
            pai.transform.parent = m_grid.transform;
            pai.transform.localScale = Vector3.one;
            pai.transform.localPosition = Vector3.zero;

            m_createNode[j] = pai;
            // Cloned entries whose m_type is Change_Coin_Type or higher are hidden; node 0 skips
            // this check.
            if (list[j].m_type >= (int)ChargeType.Change_Coin_Type)
            {
                m_createNode[j].gameObject.SetActive(false);
            }
            j++;
        }

        m_grid.Reposition();
        m_view.ResetPosition();
        RefreshNode(list);
    }

    void RefreshNode(List<Pay> list)
    {
        for (int i = 0; i < m_createNode.Length; i++)
        {
            PaidNode node = m_createNode[i];
            node.SetNode(list[i]);
            node.m_icon.spriteName = Helpers.SpriteName((int)SPRITE_ENUM.DIAMOND + i);
            node.m_icon.MakePixelPerfect();//钻石自适应
            if(list[i].m_firstPay>0)
            {
                // The double marker shows when the player's DoubleSingle bit for the package id is
                // clear: for id 3 the mask is 8, so DoubleSingle 8 hides it while 0 shows it.
                node.m_double.SetActive((SingleInstance<GameGlobalData>.instance.playerData.DoubleSingle & (int)Math.Pow(2, list[i].m_id)) != (int)Math.Pow(2, list[i].m_id));
            }
            else
            {
                node.m_double.SetActive(false);
            }
        }
        if (SeleteIndex != 0)
        {
            m_createNode[SeleteIndex - 1].OnSelete(m_createNode[SeleteIndex - 1].gameObject);
        }
        // Cleared after use so a later refresh does not reselect.
        SeleteIndex = 0;
    }
}
