/*
 * Builds a vertical list of selectable buttons from CopyMap entries whenever the CopyMap_Refresh
 * UI event fires. The serialized template node serves as the first row, and clones for later
 * entries are stacked beneath it. Entries with difficulty 1 are hidden and take no row. Each
 * entry's data is applied after layout, and the first button is selected.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;

/// <summary>
/// 副本按钮列表
/// </summary>
public class UICopyButtonList : MonoBehaviour
{
    /// <summary>
    /// 列表
    /// </summary>
    [SerializeField]
    private UIScrollView m_view;

    [SerializeField]
    private UISeleteButton m_node;

    private UISeleteButton[] m_createNode;

    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh, SetList);    //注册设置列表事件
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh, SetList);    //注销设置列表事件
    }

    /// <summary>
    /// 设置列表
    /// </summary>
    /// <param name="list"></param>
    private void SetList(List<CopyMap> list, short index, int rowIndex)
    {
        int count = list.Count;

        if (m_createNode != null)
        {
            // Starts at 1 because slot 0 is the template itself, which is reused and never
            // destroyed.
            for (int i = 1, tmpLenth = m_createNode.Length; i < tmpLenth; i++)
            {
                GameObject.DestroyImmediate(m_createNode[i].gameObject);
            }

            m_createNode = null;
        }

        // With an empty list the template is hidden and m_createNode stays null, so the next
        // refresh skips cleanup.
        if (count == 0)
        {
            m_node.gameObject.SetActive(false);
            return;
        }
        else
        {
            m_node.gameObject.SetActive(true);
        }

        m_createNode = new UISeleteButton[count];
        m_createNode[0] = m_node;

        Vector3 dragVal = m_node.transform.localPosition;

        // Counts visible rows so far. For example, with difficulties [2,2,1,3], entry 1 sits at
        // y-115, and entries 2 and 3 both sit at y-230, with entry 2 hidden.
        int diffenCount = 1;
        for (int i = 1; i < count; i++)
        {
            UISeleteButton button = Instantiate(m_node) as UISeleteButton;
            button.transform.parent = m_view.transform;
            button.transform.localScale = Vector3.one;
            button.transform.localPosition = new Vector3(0f, dragVal.y - 115 * diffenCount);
            m_createNode[i] = button;

            if (list[i].m_info.m_difficulty == 1)
            {
                m_createNode[i].gameObject.SetActive(false);
            }
            else
            {
                diffenCount++;
            }
        }

        // Runs after all clones are placed so the scroll view measures the new content.
        m_view.ResetPosition();

        for (int i = 0; i < count; i++)
        {
            UISeleteButton button = m_createNode[i];
            button.SetInfo(list[i]);

            // Only the template row at index 0 is selected.
            if (i == 0)
            {
                button.OnSelete();
            }
        }
    }
}
