/*
 * Loads a weapon mesh named by m_resourceName when it starts. When the mesh is set, the weapon
 * resets its transform and takes its parent bone's layer. It then shows the effect only above a
 * strength threshold and runs the callback given to MeshOverAction.
 */
using UnityEngine;
using System;

public class PlayerWeapon : GameUnitBase<WeaponControll,GameUnitBaseInfo> 
{
	/// <summary>
	/// The effect is active only when m_strongLevel &gt; 7: 8 shows it, 7 hides it.
	/// </summary>
	private const int LEVEL = 7;								//影响最后一次星需要叠加的特效个数

	public int m_strongLevel;
	private Action m_action;





	public void Start()
	{
		// With an empty resource name nothing is loaded.
		if(!string.IsNullOrEmpty(m_resourceName))
		{
			InitResource(m_resourceName);
		}
	}


	protected override void MeshSetOver()
	{
		m_meshController.transform.localRotation = Quaternion.identity;
		m_meshController.transform.localScale = Vector3.one;
		SetLayer(transform.parent.gameObject.layer, true);


		//特效
		if(m_meshController.m_effect != null)
		{
			m_meshController.m_effect.SetActive(m_strongLevel > LEVEL);
		}

		if(m_action != null)
		{
			m_action();
		}
	}

	/// <summary>
	/// Holds one callback; a later call replaces the earlier one.
	/// </summary>
	public void MeshOverAction(Action action)
	{
		m_action = action;
	}




	private void SetLayer(int layer, bool isIncludeChild = false)
	{
		gameObject.layer = layer;
		if(isIncludeChild)
		{
			Transform[] childs = gameObject.GetComponentsInChildren<Transform>();
			for(int i = 0; i < childs.Length; i++)
			{
				childs[i].gameObject.layer = layer;
			}
		}
	}
}
