/*
 * Fills the skill list and selects the entry at m_rowIndex, counted from 1. The row comes from
 * UISkill.m_rowIndex, or from row for passive skills. For example, row 3 selects m_createNode[1],
 * and a row past the end of the list selects nothing. A null list hides the template node.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkillList : UINodeList<UISkillNode>
{
    public int m_rowIndex;
    public void Ref(List<Skill> list, SkillType type, int row = 1)
    {
        m_rowIndex = UISkill.m_rowIndex;
        if (type == SkillType.Passivity)
        {
            m_rowIndex = row;
        }

        if (list == null)
        {
            m_node.gameObject.SetActive(false);
            return;
        }
        CreateNode(list.Count);
        int i = 0;
        foreach (var skill in list)
        {
            if (i == 0)
            {
                m_node.SetNode(skill);
                if (m_rowIndex - 1 == 0)//只有技能面板没有其他要求的
                {
                    m_node.OnSelete(null);
                }
            }
            else
            {
                m_createNode[i - 1].SetNode(skill);
                if (m_rowIndex - 1 == i)
                {
                    m_createNode[i - 1].OnSelete(null);
                }
            }
            i++;
        }

        m_view.ResetPosition();
        // Rows beyond the first also scroll the view to that row after the reset.
        if (m_rowIndex > 1)
        {
            SetDragPos(m_rowIndex);
        }


    }
}
