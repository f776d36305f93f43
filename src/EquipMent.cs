/*
 * Holds the item in one equipment slot, checks the player's coin and package to tell whether that
 * item can be strengthened or starred up, and moves items between the slot and the inventory
 * manager.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;

public class EquipMent
{
	public Item m_Item;

	public bool IsCanIncrease
	{
		get
		{
			if (m_Item == null)
			{
				return false;
			}
			// The cost id joins quality, use level and the next strong level, with the last two
			// padded to three digits. For example, quality 4, use level 60 and strong level 9 give
			// 4060010. The material count is checked in both package 0 and package 1.
			int id = int.Parse($"{m_Item.Quality}{m_Item.UseLevel.ToString().PadLeft(3, '0')}{(int.Parse(m_Item.StrongLevel) + 1).ToString().PadLeft(3, '0')}");
			Strength_costDef dataByID = SingleInstance.SingleInstance<Strength_costDefManager>.instance.GetDataByID(id);
			if (dataByID != null)
			{
				if (int.Parse(m_Item.StrongLevel) >= dataByID.m_strong_limit)
				{
					return false;
				}
				if (Helpers.playerData.m_bindCoin >= dataByID.m_coin && (Helpers.playerData.m_items.GetPackageIDItemNum(dataByID.m_itemid, 0) >= dataByID.m_num || Helpers.playerData.m_items.GetPackageIDItemNum(dataByID.m_itemid, 1) >= dataByID.m_num))
				{
					return true;
				}
			}
			return false;
		}
	}

	public bool IsCanStartUp
	{
		get
		{
			if (m_Item == null)
			{
				return false;
			}
			List<Item> list = new List<Item>();
			Equip_starDef dataByID = SingleInstance.SingleInstance<Equip_starDefManager>.instance.GetDataByID(m_Item.EquipStartID);
			if (dataByID != null)
			{
				string[] array = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(dataByID.m_cost_item);
				for (int i = 0; i < array.Length; i++)
				{
					// An empty cost entry, or one with fewer than two numbers, makes the check
					// fail with a logged error.
					if (array[i].Equals(string.Empty))
					{
						Debug.LogError("��yD?D����a�̨�??????3?�䨪:" + array[i]);
						return false;
					}
					int[] array2 = SingleInstance.SingleInstance<Helpers>.instance.NormalDecodeToInt(array[i], ',');
					if (array2.Length <= 1)
					{
						Debug.LogError("��yD?D����a�̨�??????3?�䨪:" + array2);
						return false;
					}
					list.Add(new Item(array2[0], array2[1]));
				}
				for (int j = 0; j < list.Count; j++)
				{
					int packageIDItemNum = Helpers.playerData.m_items.GetPackageIDItemNum(list[j].ItemID);
					if (packageIDItemNum < list[j].number)
					{
						return false;
					}
				}
				// A zero m_next_id means there is no further star level, so the check fails even
				// when the materials suffice.
				if (dataByID.m_next_id.Equals(0))
				{
					return false;
				}
				return true;
			}
			return false;
		}
	}

	public EquipMent()
	{
		m_Item = null;
	}

	public EquipMent(item_info info)
	{
		m_Item = new Item(info);
	}

	/// <summary>
	/// The item takes inventory position _key and the slot is left empty.
	/// </summary>
	public void EquipGetOFF(int _key)
	{
		m_Item.PackagePos = _key;
		Item item = m_Item;
		m_Item = null;
		SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.AddItem(item);
	}

	public void EquipPutON(int _key)
	{
		ItemManager items = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items;
		Item itemByPos = items.GetItem(_key);
		// With the slot filled this is a swap: the package item at _key is removed, and the old
		// item takes that item's package position before going back into the inventory.
		if (m_Item != null)
		{
			SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.RemoveItem(_key);
			m_Item.PackagePos = itemByPos.PackagePos;
			Item item = m_Item;
			m_Item = itemByPos;
			itemByPos = null;
			SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.AddItem(item);
		}
		else
		{
			m_Item = itemByPos;
			itemByPos = null;
			SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.RemoveItem(_key);
		}
	}
}
