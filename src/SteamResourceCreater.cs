/*
 * Counts resource loads in two static counters shared by every instance. Construction raises both.
 * Each of the four completion paths, two successes and two errors, lowers m_workingNumber, runs
 * the base handler and then calls NoUsed. For example, three created and two finished gives
 * m_allNumber 3 and m_workingNumber 1.
 */
using System;
using UnityEngine;
using UnityCommon;
using UnityCommon.ResLoader;


public class SteamResourceCreater : OtherResrouseCreater
{
    /// <summary>
    /// This is decremented once per completion override, so it returns to its earlier value only if
    /// each load reaches exactly one of them.
    /// </summary>
    public static int m_workingNumber = 0;
    public static int m_allNumber = 0;


    public SteamResourceCreater(string resourceName, Action<ResourceType, object> createAction, Action<bool> action = null)
        : base(resourceName, createAction, action)
    {
        ++m_workingNumber;
        ++m_allNumber;
    }
    protected override void ResourceLoadSuccess(ResourceCreater creater, object o)
    {
        --m_workingNumber;
        base.ResourceLoadSuccess(creater, o);
        // The base handler runs before NoUsed, so the m_isUsing check in OtherResrouseCreater sees
        // the state as it was before NoUsed.
        NoUsed();
    }
    protected override void WWWLoadSuccess(WWWCreater creater, object o)
    {
        --m_workingNumber;
        base.WWWLoadSuccess(creater, o);
        NoUsed();
    }
    protected override void WWWLoadError(WWWCreater creater, object o)
    {
        --m_workingNumber;
        base.WWWLoadError(creater, o);
        NoUsed();
    }
    protected override void ResourceLoadError(ResourceCreater creater, object o)
    {
        --m_workingNumber;
        base.ResourceLoadError(creater, o);
        NoUsed();
    }
}
