/*
 * Loads the wing model, then tints and orients it once its mesh is ready. It shows or hides the
 * wing from the saved setting and from the See_Wings event. The animator and speed setters forward
 * to the mesh controller and ignore calls made before it exists.
 */
using UnityEngine;
using GameSpace;
using SingleInstance;

public class Wing : GameUnitBase<WingMeshControll>
{
	public Wing():base()
	{
		
	}

	void Awake()
	{
		base.Awake();
		GameEventManager.instance.AddEvent<bool>(GameEventEnum.See_Wings, SetSee);
	}

	void OnDestroy()
	{
		GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.See_Wings, SetSee);
	}

	void Start()
	{
		InitResource(m_resourceName, null);
	}

    private void SetSee(bool b)
    {
        if (m_meshController != null)
        {
            m_meshController.gameObject.SetActive(b);
        }
    }

	protected override void MeshSetOver()
	{
		if (SceneColorInstance.instance && m_meshController != null)
		{
			SkinnedMeshRenderer renderer = m_meshController.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
			if (renderer != null)
			{
				renderer.material.SetColor("_Color", SceneColorInstance.instance.m_color);
			}
		}
		this.gameObject.layer = LayerDefault.CharacterLayer;
		// Rotated 90 degrees about X relative to its parent.
		m_transform.localRotation = Quaternion.Euler(90.0f, 0, 0);

		// Applies the saved visibility so a freshly loaded mesh matches the current setting.
		SetSee(LocallySaveFile.instance.SeeWings);
	}

	public void SetAnimator(string name, bool b)
	{
		if(m_meshController)
		{
			m_meshController.SetBool(name, b);
		}
	}

	public void SetAnimator(string name, int i)
	{
		if(m_meshController)
		{
			m_meshController.SetInt(name, i);
		}
	}

	public void SetSpeed(float f)
	{
		if(m_meshController)
		{
			m_meshController.SetSpeed(f);
		}
	}
}
