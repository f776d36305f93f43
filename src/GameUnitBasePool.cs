/*
 * Pools units of type T. New units come from GameUnitCreater stamped with the pool's resource
 * name, and hidden units are deactivated and parked under one holder GameObject named after the
 * type and resource.
 */
using UnityEngine;
using Common.Pool;
using UnityCommon;

public class GameUnitBasePool<T> : Pool<T> where T : UnitBase
{
    public GameObject m_poolObject = null;

    private string m_resourceName = string.Empty;

    public GameUnitBasePool(string name)
    {
        m_resourceName = name;
        m_poolObject = new GameObject();
        m_poolObject.name = typeof(T).ToString() + name;
    }

    public GameUnitBasePool()
    {
        m_poolObject = new GameObject();
    }

    protected override T Create()
    {
        T t = GameUnitCreater.CreateGameUnit<T>();
        t.m_resourceName = m_resourceName;
        return t;
    }

    protected override void Hide(T t)
    {
        t.gameObject.SetActive(false);
        t.gameObject.transform.parent = m_poolObject.transform;
    }

    /// <summary>
    /// Show only reactivates; the unit stays under the holder until the caller reparents it.
    /// </summary>
    protected override void Show(T t)
    {
        t.gameObject.SetActive(true);

    }
}
