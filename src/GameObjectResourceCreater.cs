/*
 * Loads a unit's resource and, when either the resource path or the WWW path succeeds, keeps that
 * loader and runs the supplied create callback. Create depends on a loader stored by one of those
 * callbacks. It takes the object from that loader, parents it under the root at zero local
 * position and identity rotation, and reports the outcome through the optional bool callback. Load
 * results that arrive after the creater stops being used are ignored, and a destroyed root calls
 * NoUsed instead.
 */
using System;
using UnityEngine;
using UnityCommon.ResLoader;
using UnityCommon;
using UnityCommon.DebugTools;


public class GameObjectResourceCreater : CreaterBase
{
    private Action m_createAction;

    private ResourceCreater m_creater;

    private WWWCreater m_wwwCreater;

    public GameObjectResourceCreater(string resourceName, GameUnitBase root, Action createAction, Action<bool> action = null)
        : base(resourceName, root.gameObject, action)
    {
        m_createAction = createAction;
    }

    protected override void ResourceLoadSuccess(ResourceCreater creater, object o)
    {
        if (m_isUsing == false)
        {
            return;
        }

        if (m_root == null || m_root.gameObject == null)
        {
            NoUsed();
            return;
        }

        m_creater = creater;

        m_createAction();
    }

    protected override void WWWLoadSuccess(WWWCreater creater, object o)
    {
        if (m_isUsing == false)
        {
            return;
        }

        if (m_root == null || m_root.gameObject == null)
        {
            NoUsed();
            return;
        }

        m_wwwCreater = creater;

        m_createAction();
    }


    public void Create()
    {
        // The resource loader takes priority over the WWW loader.
        if (m_creater != null)
        {
            m_mesh = m_creater.GetGameObject();
        }
        else if (m_wwwCreater != null)
        {
            m_mesh = m_wwwCreater.GetGameObject(m_resourceName);
        }


        if (m_mesh == null)
        {
            DebugHelper.LogError(DebugTypeEnum.UnitCreat, " create mesh error " + m_resourceName, true);
            if (m_action != null)
            {
                m_action(false);
            }
            return;
        }

        m_mesh.transform.parent = m_root.transform;

        m_mesh.transform.localPosition = Vector3.zero;

        m_mesh.transform.localRotation = Quaternion.identity;

        // Only the resource-loader path bumps the loader's count; objects from the WWW path do
        // not.
        if (m_creater != null)
        {
            m_creater.GetLoader().AddCount();
        }

        if (m_action != null)
        {
            m_action(true);
        }
    }
}
