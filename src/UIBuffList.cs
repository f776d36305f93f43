/*
 * Shows the main character's buffs as a strip of at most twelve UIBuffNode icons, and shows the
 * UIBuffInfoPanel list while the strip is pressed. The strip refreshes on Awake, on each enable
 * and on every Refresh_Buff event. m_count keeps the number of filled nodes so that a press opens
 * nothing when there are no buffs.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UIBuffList : UINodeList<UIBuffNode>
{
    [SerializeField]
    private BoxCollider m_collider;

    [SerializeField]
    private UIBuffInfoPanel m_panel;

    /// <summary>
    /// Number of buffs shown after the last refresh, from 0 to 12; Press reads it.
    /// </summary>
    private int m_count;

    protected override void Awake()
    {
        base.Awake();

        Ref();

        // OnDestroy removes this subscription and the press handler, using the same delegates.
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Refresh_Buff, Ref);

        UIEventListener.Get(this.gameObject).onPress += Press;
    }

    private void OnDestroy()
    {
        UIEventListener.Get(this.gameObject).onPress -= Press;

        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Refresh_Buff, Ref);
    }

    private void OnEnable()
    {
        Ref();

        // The detail panel starts hidden every time the strip is enabled.
        m_panel.gameObject.SetActive(false);
    }

    private void Ref()
    {
        List<Buff> lst = SingleInstance<MainCharacterBuffs>.instance.GetBuffList();

        int need = lst.Count <= 12 ? lst.Count : 12;

        m_count = need;

        CreateNode(need);

        int index = 0;

        foreach (Buff buff in lst)
        {
            // Returning here ends Ref, since nothing follows the loop.
            if (index == need)
            {
                return;
            }

            if (index == 0)
            {
                // The first buff goes to m_node, and later buffs go to m_createNode shifted down
                // by one.
                m_node.SetBuff(buff);
            }
            else
            {
                m_createNode[index - 1].SetBuff(buff);
            }

            index++;
        }
    }

    /// <summary>
    /// A press opens the panel only when at least one buff is shown; a release always closes it.
    /// </summary>
    private void Press(GameObject go, bool state)
    {
        if(state)
        {
            if(m_count != 0)
            {
                m_panel.gameObject.SetActive(state);
            }
        }
        else
        {
            m_panel.gameObject.SetActive(state);
        }
    }

    private void OnDragOut(GameObject go)
    {
        // Leaving the object during a drag closes the panel, just as a release does.
        m_panel.gameObject.SetActive(false);
    }
}
