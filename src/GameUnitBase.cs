/*
 * Three abstract unit bases share one loading flow. InitResource builds a creater that, once its
 * resource loads, calls the unit's private Create, which asks the creater to build the mesh.
 * GameUnitBase<T, U> also creates a U info object in Awake, GameUnitBase<T> routes Create through
 * a coroutine, and the non-generic base keeps no controller. GameObjectResourceCreater<T> hands
 * the controller it finds or adds to GameUnitBase<T>.MeshController, and MeshSetOver, which
 * subclasses may override, sets m_setOver. Two of the bases call RemoveLoaderCount on destroy when
 * a creater exists.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityCommon;
using UnityCommon.DebugTools;

/// <summary>
/// U needs a public parameterless constructor because Awake builds the info object with new U().
/// </summary>
public abstract class GameUnitBase<T, U> : UnitBase where T : MeshControllerBase where U : GameUnitBaseInfo, new()
{
    protected bool m_setOver = false;

    private GameObjectResourceCreater<T,U> m_creater = null;

    [HideInInspector]
    public U m_info;

    public Transform m_transform;

    public T m_meshController;

    public T MeshController
    {
        // The setter always destroys the previous controller before taking the new one; a
        // controller on the unit itself is removed as a component only.
        set
        {
            if (m_meshController != null)
            {
                UnityEngine.Object.Destroy(m_meshController.gameObject == gameObject ? (UnityEngine.Object)m_meshController : m_meshController.gameObject);

                m_meshController = null;
            }
            if (value != null)
            {
                m_meshController = value;

                // MeshSetOver runs only after a non-null controller has been stored, so overrides
                // can rely on m_meshController being set.
                MeshSetOver();
            }
            else
            {
                // Null adds a T onto the unit itself; assigning null again removes only that
                // component and adds a new one, as the note above the next class warns.
                m_meshController = gameObject.AddComponent<T>();

                if (m_meshController == null)
                {
                    DebugHelper.Log(DebugTypeEnum.UnitCreat, "error mesh controller is null  in set ,T is " + typeof(T).ToString(), true);
                }
                else
                {
                    MeshSetOver();
                }
            }
        }
    }

    public U Info
    {
        get
        {
            return m_info;
        }
    }

    protected virtual void Awake()
    {
        // Info returns null until Awake has run, and Awake replaces the info with a fresh object.
        m_info = new U();

        m_transform = this.transform;
    }

    protected override void InitResource(string resourceName, Action<bool> action = null)
    {
        // Create is handed over as the callback the creater runs after a successful load.
        m_creater = new GameObjectResourceCreater<T, U>(resourceName, this, Create, action);
    }

    private void Create()
    {
        m_creater.Create();
    }

    IEnumerator CreateGameObject()
    {
        // Delays the build by 0.15 seconds; WaitForSeconds counts scaled time, so a time scale of
        // 0 holds it back indefinitely.
        yield return new WaitForSeconds(0.15f);

        m_creater.Create();
    }

    protected virtual void MeshSetOver()
    {
        m_setOver = true;
    }

    protected virtual void OnDestroy()
    {

    }
}

/// <summary>
/// A unit without a mesh controller; its creater is the non-generic GameObjectResourceCreater.
/// </summary>
public abstract class GameUnitBase : UnitBase
{
    private GameObjectResourceCreater m_creater = null;

    [HideInInspector]
    public Transform m_transform;

    protected bool m_setOver = false;

    protected virtual void Awake()
    {
        m_transform = this.transform;
    }

    protected override void InitResource(string resourceName, Action<bool> action = null)
    {
        m_creater = new GameObjectResourceCreater(resourceName, this, Create, action);
    }

    private void Create()
    {
        m_creater.Create();
    }

    IEnumerator CreateGameObject()
    {
        // The build runs before the first yield, so it happens as soon as the coroutine is
        // started.
        m_creater.Create();

        yield return 0;
    }

    protected virtual void MeshSetOver()
    {
        m_setOver = true;
    }

    protected virtual void OnDestroy()
    {
        // The null check covers units destroyed before InitResource ever ran.
        if (m_creater != null)
            m_creater.RemoveLoaderCount();
    }
}

//MeshController如果参数为空的话会再次加载MeshController要注意
public abstract class GameUnitBase<T> : UnitBase where T : MeshControllerBase
{
    protected bool m_setOver = false;

    private GameObjectResourceCreater<T> m_creater = null;

    [HideInInspector]
    public Transform m_transform;

    /// <summary>
    /// Unlike the two-parameter base, the controller field here is hidden in the inspector.
    /// </summary>
    [HideInInspector]
    public T m_meshController;

    protected virtual void Awake()
    {
        m_transform = this.transform;
    }

    protected override void InitResource(string resourceName, Action<bool> action = null)
    {
        m_creater = new GameObjectResourceCreater<T>(resourceName, this, Create, action);
    }

    public T MeshController
    {
        set
        {
            if (m_meshController != null)
            {
                // When the old controller sits on a loaded child mesh, the whole child object is
                // destroyed together with anything parented under it; Object.Destroy defers this
                // to the end of the frame.
                UnityEngine.Object.Destroy(m_meshController.gameObject == gameObject ? (UnityEngine.Object)m_meshController : m_meshController.gameObject);

                m_meshController = null;
            }
            if (value != null)
            {
                m_meshController = value;

                MeshSetOver();
            }
            else
            {
                m_meshController = gameObject.AddComponent<T>();

                if (m_meshController == null)
                {
                    DebugHelper.Log(DebugTypeEnum.UnitCreat, "error mesh controller is null  in set ,T is " + typeof(T).ToString(), true);
                }
                else
                {
                    MeshSetOver();
                }
            }
        }
    }

    private void Create()
    {
        // StartCoroutine runs CreateGameObject up to its first yield at once, so the mesh is built
        // inside this call; Unity will not start a coroutine on an inactive GameObject, so the
        // unit must be active when the load completes.
        StartCoroutine(CreateGameObject());
    }

    IEnumerator CreateGameObject()
    {
        m_creater.Create();

        // Yields once only so the method is a coroutine; nothing runs after it.
        yield return 0;
    }

    protected virtual void MeshSetOver()
    {
        m_setOver = true;
    }

    protected virtual void OnDestroy()
    {
        // Units whose InitResource never ran have no creater, so there is no loader count to give
        // back.
        if (m_creater != null)
            m_creater.RemoveLoaderCount();
    }
}

//先创建数据块，再添加组件
public class GameUnitBaseInfo
{

}

/// <summary>
/// Empty base type required by the T constraints of the units and creaters.
/// </summary>
public class MeshControllerBase : MonoBehaviour
{

}
