/*
 * Runs the same load-then-create flow for units typed by a mesh controller T and an info type U. A
 * successful resource or WWW load stores its loader and fires the create callback. Create later
 * builds the object from that loader and parents it under the root at zero local position and
 * identity rotation. It then makes sure the object carries a T component and assigns it to the
 * unit's MeshController before reporting success through the optional bool callback.
 */
using System;
using UnityEngine;
using UnityCommon;
using UnityCommon.ResLoader;

public class GameObjectResourceCreater<T, U> : CreaterBase where T : MeshControllerBase where U : GameUnitBaseInfo, new()
{
    private Action m_createAction;

    private ResourceCreater m_creater;

    private WWWCreater m_wwwCreater;

    public GameObjectResourceCreater(string resourceName, GameUnitBase<T, U> root, Action createAction,  Action<bool> action = null)
        : base(resourceName, root.gameObject, action)
    {
        this.m_createAction = createAction;
    }

    protected override void ResourceLoadSuccess(ResourceCreater creater, object o)
    {
        // Late load results for a creater no longer in use are dropped without touching the root.
        if (!this.m_isUsing)
        {
            return;
        }

        if (m_root == null || m_root.gameObject == null)
        {
            NoUsed();
            return;
        }

        this.m_creater = creater;
		this.m_createAction();
    }

    protected override void WWWLoadSuccess(WWWCreater creater, object o)
    {
        if (!this.m_isUsing)
        {
            return;
        }

        if (m_root == null || m_root.gameObject == null)
        {
            NoUsed();
            return;
        }

        this.m_wwwCreater = creater;
        this.m_createAction();
    }

    public void Create()
    {
        if (this.m_creater != null)
        {
            this.m_mesh = this.m_creater.GetGameObject();
        }
        else if (this.m_wwwCreater != null)
        {
            this.m_mesh = this.m_wwwCreater.GetGameObject(this.m_resourceName);
        }

        // A failed build reports false and leaves the unit's MeshController unchanged.
        if (this.m_mesh == null)
        {
            UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Assets, " create mesh error " + m_resourceName, true);
            if (this.m_action != null)
            {
                this.m_action(false);
            }
            return;
        }

        this.m_mesh.transform.parent = this.m_root.transform;

        this.m_mesh.transform.localPosition = Vector3.zero;
        this.m_mesh.transform.localRotation = Quaternion.identity;

        GameUnitBase<T, U> unit = this.m_root.GetComponent<GameUnitBase<T, U>>();
        T meshControl = this.m_mesh.GetComponent<T>();
        // A T already on the loaded object is reused; otherwise one is added, so the unit is
        // always given a controller here.
        if (meshControl == null)
        {
            meshControl = this.m_mesh.AddComponent<T>();
        }

        unit.MeshController = meshControl;

        if (this.m_action != null)
        {
            this.m_action(true);
        }
    }
}
