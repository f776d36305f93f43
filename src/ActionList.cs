/*
 * Queues callbacks so they run together on a later call of Update. Parameterless actions run in
 * the order they were added. Actions with an argument are keyed by delegate, so each delegate is
 * queued at most once per flush. Both queues are emptied after each flush. Apart from the queues,
 * one login-server action and one game-server action can be held, and each runs at most once
 * through its Exe method.
 */
using System.Collections.Generic;
using System;

public class ActionList : SingleInstance.SingleInstance<ActionList>
{
    private List<Action> m_action = new List<Action>();
    private Dictionary<Action<object>, object> m_actionArgs = new Dictionary<Action<object>, object>();

    public void Add(Action action)
    {
        if (action != null)
        {
            m_action.Add(action);
        }
    }

    public void Add(Action<object> action, object o)
    {
        // A second Add with an equal delegate before the next flush is ignored, so the first
        // argument is the one passed.
        if (action != null && !m_actionArgs.ContainsKey(action))
        {
            m_actionArgs.Add(action, o);
        }
    }

    public void Update()
    {
        if (m_action.Count > 0)
        {
            // Count is read on every pass, so an action queued by a running action also runs in
            // this flush before the Clear.
            for (int i = 0; i < m_action.Count; i++)
            {
                if (m_action[i] != null)
                {
                    m_action[i]();
                }
            }
            m_action.Clear();
        }

        if (m_actionArgs.Count > 0)
        {
            // Dictionary enumeration order is not guaranteed, so these callbacks have no defined
            // order among themselves.
            foreach (var item in m_actionArgs)
            {
                if (item.Key != null)
                {

                    item.Key(item.Value);
                }
            }
            m_actionArgs.Clear();
        }
    }
    private Action m_loginServer;
    private Action m_gameServer;

    public void SetLoginServer(Action loginServer)
    {
        m_loginServer = loginServer;
    }

    public void ExeLoginServer()
    {
        if (m_loginServer != null)
        {
            m_loginServer();
            m_loginServer = null;
        }
    }

    public void SetGameServer(Action gameServer)
    {
        m_gameServer = gameServer;
    }

    public void ExeGameServer()
    {
        if (m_gameServer != null)
        {
            m_gameServer();
            m_gameServer = null;
        }
    }
}
