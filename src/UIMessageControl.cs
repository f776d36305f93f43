/*
 * Spawns floating message nodes from a pool shared through a static field. The first instance to
 * wake creates the pool, and OnDestroy clears and nulls it so the next Awake makes a fresh one.
 */
using UnityEngine;

public class UIMessageControl : UIPanelControl
{
	public static GameUnitBasePool<UIMessageNode> m_pool;

	private void Awake()
	{
		if (UIMessageControl.m_pool == null)
		{
			UIMessageControl.m_pool = new GameUnitBasePool<UIMessageNode>();
			UIMessageControl.m_pool.m_poolObject.transform.parent = base.transform;
		}
	}

	public void AddNode(string name)
	{
		UIMessageNode uIMessageNode = UIMessageControl.m_pool.Spawn();
		uIMessageNode.Init();
		uIMessageNode.SetLable(name);
		uIMessageNode.transform.parent = base.transform;
	}

	private void OnDestroy()
	{
		UIMessageControl.m_pool.Clear();
		UIMessageControl.m_pool = null;
	}
}
