/*
 * Holds a weapon mesh's glow object and swaps its main texture between the original and a
 * Resources variant, named after the original plus 01 and loaded in Start.
 */
using UnityEngine;
using System;

public class WeaponControll : MeshControllerBase
{
    public GameObject m_effect;
    public bool isEffect;
	private  Material m_material;
	private Texture m_oldMaterial;
	private Texture m_newMaterial;
	private bool canChangeMaterial;
	/// <summary>
	/// Remembers a swap requested before Start finished loading, so Start can apply it.
	/// </summary>
	private bool isChange;
	void Start()
	{
		// Texture setup happens only when a scene tint exists; otherwise swapping stays disabled.
		if(SceneColorInstance.instance)
		{
			MeshRenderer renderer = this.GetComponentInChildren<MeshRenderer>();
			renderer.material.SetColor("_Color", SceneColorInstance.instance.m_color);
			if(m_effect != null)
				isEffect = m_effect.activeSelf;


		
			try
			{
				m_material = renderer.material;
				m_oldMaterial = m_material.mainTexture;
				UnityEngine.Object mat =  Resources.Load("Texture/Weapon/" + m_oldMaterial.name + "01");
				if(mat != null)
				{
					m_newMaterial = mat as Texture;
					canChangeMaterial = true;
				}
                if (isChange)
                {
                    ChangeWeaponTexture(false);
                    isChange = false;
                }
       
			}
			catch(Exception ex)
			{
                // Any failure, such as a renderer without a texture, leaves swapping disabled.
                canChangeMaterial = false;
			}
           
           
		}
	}

	public void ChangeWeaponTexture(bool isSelf)
	{
		isChange = true;
		if(!canChangeMaterial)
			return;
		// true restores the original texture, false applies the variant.
		if(isSelf)
		{
			if(m_material.mainTexture != m_oldMaterial)
			{
				m_material.mainTexture = m_oldMaterial;
			}	
		}
		else
		{
			if(m_material.mainTexture != m_newMaterial)
			{
				m_material.mainTexture = m_newMaterial;
			}	
		}

	}
}
