/*
 * Turns a base load completion into a callback given at construction, tagged with ResourceType to
 * tell which loading path finished. The callback receives the creater object itself. It runs only
 * while m_isUsing is set; otherwise the completion is dropped.
 */
using System;
using UnityEngine;
using UnityCommon;
using UnityCommon.ResLoader;

public class OtherResrouseCreater : CreaterBase
{
    private Action<ResourceType, object> m_action;

    public OtherResrouseCreater(string resourceName, Action<ResourceType, object> createAction, Action<bool> action = null)
        : base(resourceName, null, action)
    {
        m_action = createAction;
    }

    protected override void ResourceLoadSuccess(ResourceCreater creater, object o)
    {
        // When m_isUsing is false, the load result is never passed on.
        if (m_isUsing)
        {
            m_action(ResourceType.RESOURCE_CREATER, creater);
        }
    }

    protected override void WWWLoadSuccess(WWWCreater creater, object o)
    {
        if (m_isUsing)
        {
            m_action(ResourceType.WWW_CREATER, creater);
        }
    }
}
