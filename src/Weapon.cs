/*
 * Manages the weapon model attached to a character. It loads the model on Start and listens to UI
 * events for enhancement results and texture changes. When the mesh is ready it applies the
 * transform, glow effect, alternate texture and scene tint. Enhancement level and texture tier are
 * cached in fields so MeshSetOver can reapply them whenever the mesh is reloaded.
 */
using SingleInstance;
using GameSpace;
using UnityEngine;

public class Weapon : GameUnitBase<WeaponControll, GameUnitBaseInfo>
{
	public int m_level;
	public string lv;
	public int m_start;
	public Weapon():base()
	{
	}
	
	public void Start()
	{
		if(!m_resourceName.Equals(string.Empty))
		{
			InitResource(m_resourceName, null);
		}

		// Both handlers are removed in OnDestroy, which must stay paired with these registrations.
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.WeaponIntensifyResult, CheckStrong);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.WeaponChangeTexture, ChangeTexture);

	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.WeaponIntensifyResult, CheckStrong);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.WeaponChangeTexture, ChangeTexture);
	}
	
	private void CheckStrong()
	{
		lv = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(CommonEnum.EquipPart.Weapon).m_Item.StrongLevel;
		// The level arrives as a string, and int.Parse throws on text that is not a whole number;
		// levels 8 and up show the effect.
		m_level = int.Parse(lv);
		if(m_level > 7)
		{
			OpenEffect();
		}
		else
		{
			
			CloseEffect();
		}
	}

	public void ChangeTexture()
	{
		if(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(CommonEnum.EquipPart.Weapon) != null &&
			SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(CommonEnum.EquipPart.Weapon).m_Item!=null)
		{
			// Tier is star count plus quality times 10: 3 stars at quality 2 give 23.
			m_start = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(CommonEnum.EquipPart.Weapon).m_Item.EquipStart + SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(CommonEnum.EquipPart.Weapon).m_Item.EquipQuality*10;
		}
		if(m_meshController != null)
		{
			m_meshController.ChangeWeaponTexture(false);
		}
	}

	protected override void MeshSetOver()
	{
		m_meshController.transform.localRotation = Quaternion.identity;
		m_meshController.transform.localScale = Vector3.one;

		// Consumes a one-shot flag so the main player panel refreshes its model once per weapon
		// change.
		if (SingleInstance.SingleInstance<Helpers>.instance.IsChangeWeapon)
		{
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerPanelModelChange);
			SingleInstance.SingleInstance<Helpers>.instance.IsChangeWeapon = false;
		}

		if(m_level > 7)
		{
			OpenEffect();
		}
		else
		{
			
			CloseEffect();
		}
		// The alternate texture applies only from tier 10, e.g. quality 1 with no stars.
		if(m_start >= 10)
		{
			ChangeTexture();
		}

		if (SceneColorInstance.instance)
		{
			MeshRenderer renderer = m_meshController.gameObject.GetComponentInChildren<MeshRenderer>();
			if (renderer)
			{
				// Reading renderer.material gives this renderer its own material copy in Unity, so
				// the tint and queue affect only this weapon.
				renderer.material.SetColor("_Color", SceneColorInstance.instance.m_color);
                renderer.material.renderQueue = 100;
			}
		}
	}

	private void OpenEffect()
	{
		if(m_meshController != null && m_meshController.m_effect!=null)
		{
			m_meshController.m_effect.SetActive(true);
		}
	}
	private void CloseEffect()
	{
		if(m_meshController != null && m_meshController.m_effect != null)
		{
			m_meshController.m_effect.SetActive(false);
		}
	}
}
