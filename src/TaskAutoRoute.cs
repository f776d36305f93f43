/*
 * Starts path-finding toward a task location and reports the outcome through one of two callbacks;
 * enabled stays true from AutoRoute until AutoRouteBreak or AutoRouteFinish runs its callback, so
 * only one callback fires per route.
 */
using RoleAutoAction;
using SingleInstance;
using System;
using UnityCommon;

using UnityEngine;

public class TaskAutoRoute : SingleInstance<TaskAutoRoute>
{
    private Action m_break;

    private Action m_finish;

    private bool m_enabled = false;

    public bool enabled
    {
        get { return m_enabled; }
    }

    public void AutoRoute(TaskPath tp, Action b, Action f)
    {
        if (AutoRealize.instance.AutoFightState)
        {
            AutoRealize.instance.BeginAutoFight(false, 15f);
        }

        AutoRealize.instance.BeginFindWay(new AutoTarget(tp.transferId, tp.position));

        m_break = b;
        m_finish = f;

        m_enabled = true;
    }

    public void AutoRouteBreak()
    {
        if (m_enabled && m_break != null)
        {
            m_enabled = false;
            m_break();
        }
    }

    public void AutoRouteFinish()
    {
        if (m_enabled && m_finish != null)
        {
            m_enabled = false;
            m_finish();
        }
        // The guide check runs even when no route was active, ending the fly guide when its
        // current step is the fly step.
        if(UGuideData.instance.IsFlyGuideTager && UGuideData.instance.CurrentIndex == UGuideData.instance.FlyGuideIndex)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.OverGuide);
            UGuideData.instance.OverGuide();
        }
    }
}
