/*
 * Builds a display model of a player from stored equipment ids, which must be set through
 * SetEquipment before Start. Start picks a clothing mesh for the career and loads it. Once
 * SetClothesOver is called with true, it resets the transform, takes its parent's layer, swaps the
 * NavMeshAgent for a spin component and adds a UIWidget. It also mounts a PlayerWeapon on the
 * weapon bone.
 */
using UnityEngine;
using System;
using CommonEnum;


public class PlayerModel : PlayerBase 
{
	private int m_clothesId;
	private int m_weaponId;
	private int m_strongLevel;
	private int m_wingId;
	private int m_wingLevel;

	/// <summary>
	/// Used when SetEquipment is never called.
	/// </summary>
	private Career_Type m_career = Career_Type.Warrior;

	void Start() 
	{
		ItemDef itemDef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(m_clothesId);
		if(itemDef != null)
		{
			string[] equipMeshs = itemDef.m_equipMesh.Split(';');
			// m_equipMesh may hold one mesh per career separated by ';', picked at career value
			// minus one: a career of value 2 takes the second entry. A single entry serves every
			// career.
			SetClothes((equipMeshs.Length > 1 ? equipMeshs[((int)m_career) - 1] : itemDef.m_equipMesh));
		}
		else
		{
			// Without an item definition a default cloth per career is used; any other career
			// value loads nothing.
			switch(m_career)
			{
				case Career_Type.Warrior:
					SetClothes("ZS01_LV01_BuYi");
					break;
				case Career_Type.Master:
					SetClothes("FS02_LV01_BuYi");
					break;
				case Career_Type.Taoist:
					SetClothes("DS01_LV01_BuYi");
					break;
			}
		}
	}


	public override void SetClothesOver(bool complete)
	{
		if(complete)
		{
			//设置衣服
			transform.name = m_meshController.name.Replace("(Clone)", string.Empty);
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.Euler(Vector3.zero);
			transform.localScale = Vector3.one;
			
			if(transform.childCount > 0)
			{
				transform.GetChild(0).localPosition = Vector3.zero;
				transform.GetChild(0).localRotation = Quaternion.Euler(Vector3.zero);
				transform.GetChild(0).localScale = Vector3.one;
			}
			
			// Takes the parent's layer, for example m_model's in PlayerInfo, so the model and all
			// its children render with it.
			SetLayer(transform.parent.gameObject.layer, true);


			GameObject.Destroy(gameObject.GetComponent<NavMeshAgent>());
			gameObject.AddComponent<SpinWith3DWorld>();


			//追加模型2d转3d组件
			UIWidget widget = gameObject.AddComponent<UIWidget>();
			widget.depth = 1;
			
			// Position is saved and restored around the pivot change so that setting the pivot
			// leaves the model where it was.
			Vector3 localpoint = transform.position;
			widget.pivot = UIWidget.Pivot.Bottom;
			transform.position = localpoint;
			widget.SetDimensions(2, 2);
			
			//不绘投影
			SkinnedMeshRenderer smr = transform.GetComponentInChildren<SkinnedMeshRenderer>();
			if(smr != null)
			{
				smr.castShadows = false;
			}


			//武器
			ItemDef weaponDef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(m_weaponId);
			// A weapon is mounted only if its item definition exists and the mesh has a weapon
			// bone.
			if(weaponDef != null && m_meshController.m_weaponBone != null)
			{
				GameObject weaponGo = new GameObject();
				weaponGo.transform.parent = m_meshController.m_weaponBone.transform;
				weaponGo.transform.localPosition = Vector3.zero;
				weaponGo.transform.localRotation = Quaternion.Euler(270f, 0f, 0f);
				weaponGo.transform.localScale = Vector3.one;


				PlayerWeapon weapon = weaponGo.AddComponent<PlayerWeapon>();
				// Runs after the weapon mesh loads, giving it and its children render queue 3020.
				weapon.MeshOverAction(() =>
				                      {
					ParticleRenderQueue queue = weapon.gameObject.AddComponent<ParticleRenderQueue>();
					queue.renderQueue = 3020;
					queue.isInfluenceChildren = true;
				});
				// Both values are set before the weapon's Start, which loads m_resourceName.
				weapon.m_strongLevel = m_strongLevel;

				string[] weaponMesh = weaponDef.m_equipMesh.Split(';');
				weapon.m_resourceName = (weaponMesh.Length > 1 ? weaponMesh[((int)m_career) - 1] : weaponDef.m_equipMesh);
			}
		}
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


	/// <summary>
	/// Only stores the values; nothing loads until Start reads them.
	/// </summary>
	public void SetEquipment(Career_Type career, Sex_Type sex, int clothesId, int weaponId, int strongLevel, int wingId, int wingLevel = 0)
	{
		m_career = career;
		m_clothesId = clothesId;
		m_weaponId = weaponId;
		m_strongLevel = strongLevel;
		m_wingId = wingId;
		m_wingLevel = wingLevel;
	}
}
