/*
 * Waits for the resource load started by CreaterBase and keeps whichever loader succeeded, either
 * the plain resource loader or the WWW one, then runs the unit's create action. That action leads
 * back to Create. Create takes the mesh GameObject from the kept loader, parents it under the
 * unit, and finds or adds a T on it. It hands that T to the unit's MeshController setter and
 * reports the outcome through the optional bool callback.
 */
using System;
using UnityEngine;
using UnityCommon.ResLoader;
using UnityCommon;
using UnityCommon.DebugTools;

public class GameObjectResourceCreater<T> : CreaterBase where T : MeshControllerBase
{
    private Action m_createAction;

    private ResourceCreater m_creater;

    private WWWCreater m_wwwCreater;

    public GameObjectResourceCreater(string resourceName, GameUnitBase<T> root, Action createAction, Action<bool> action = null)
        : base(resourceName, root.gameObject, action)
    {
        m_createAction = createAction;
    }

    protected override void ResourceLoadSuccess(ResourceCreater creater, object o)
    {
        // Once m_isUsing is false, a late load result is dropped and the create action never runs.
        if (m_isUsing == false)
        {
            return;
        }

        // If the unit is gone by the time the load finishes, NoUsed is called instead of creating
        // anything.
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
        // The resource loader is checked first; if neither loader was kept, m_mesh keeps whatever
        // value it already had.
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
            // A missing mesh ends here with false passed to the callback, and the unit gets no new
            // controller.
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

        GameUnitBase<T> root = m_root.GetComponent<GameUnitBase<T>>();

        // An existing T on the mesh is reused, otherwise one is added, so the setter receives the
        // mesh's own controller rather than null.
        T controller = m_mesh.GetComponent<T>();

        if (controller == null)
        {
            controller = m_mesh.AddComponent<T>();
        }
        root.MeshController = controller;

        if (m_creater != null)
        {
            // Only the resource-loader path adds to the loader's count; the WWW path does not.
            m_creater.GetLoader().AddCount();
        }

        if (m_action != null)
        {
            m_action(true);
        }
    }
}
