/*
 * Tracks the player's 16 equipment slots, indexed by the integer value of CommonEnum.EquipPart,
 * and runs the reminder checks over them. Server messages drive it: Init fills the slots at login,
 * and SetEquipMent applies each equip or unequip and then raises reminder events. For slots 1 and
 * 5 it also pushes the new clothing model or weapon config id to both the global player data and
 * the MainCharacter info. The int overloads of GetEquipMent and GetEquipMentItem map item-type
 * codes to slots.
 */
using ProtoNetWorkMessage;
using SingleInstance;

public class EquipMents
{
	/// <summary>
	/// Always 16 entries, each a non-null EquipMent whose m_Item may be null.
	/// </summary>
	public EquipMent[] m_equips;

	public CommonEnum.EquipPart m_CurrentPart;

	/// <summary>
	/// The item in the Medal slot is skipped; the property is true as soon as any other slot can be
	/// strengthened.
	/// </summary>
	public bool HavCanIncreaseEquip
	{
		get
		{
			Item equipMentItem = GetEquipMentItem(CommonEnum.EquipPart.Medal);
			EquipMent[] equips = m_equips;
			foreach (EquipMent equipMent in equips)
			{
				if (equipMentItem != null && equipMent.m_Item != null && equipMent.m_Item.Equals(equipMentItem))
				{
					continue;
				}
				if (equipMent.IsCanIncrease)
				{
					return true;
				}
			}
			return false;
		}
	}

	public bool HavCanUpMedal
	{
		get
		{
			Item equipMentItem = GetEquipMentItem(CommonEnum.EquipPart.Medal);
			if (equipMentItem != null)
			{
				MedalDef dataByID = SingleInstance<MedalDefManager>.instance.GetDataByID(equipMentItem.ItemID);
				if (dataByID != null)
				{
					// m_cost_item is "itemId,count". The player also needs enough honor and bind
					// coin, and a level strictly above the medal's m_level.
					string[] array = dataByID.m_cost_item.Split(',');
					if (Helpers.playerData.m_items.GetPackageIDItemNum(int.Parse(array[0])) >= int.Parse(array[1]) && MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_honor >= dataByID.m_cost_honor && Helpers.playerData.m_bindCoin >= dataByID.m_cost_coin && Helpers.playerInfo.m_level > dataByID.m_level)
					{
						return true;
					}
				}
			}
			return false;
		}
	}

	public bool HavCanUpStart
	{
		get
		{
			// Star-up reminders stay off until the Equipment_Star function is unlocked. The Medal
			// slot is skipped, as in HavCanIncreaseEquip.
			if (!SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Equipment_Star))
			{
				return false;
			}
			Item equipMentItem = GetEquipMentItem(CommonEnum.EquipPart.Medal);
			EquipMent[] equips = m_equips;
			foreach (EquipMent equipMent in equips)
			{
				if (equipMentItem != null && equipMent.m_Item != null && equipMent.m_Item.Equals(equipMentItem))
				{
					continue;
				}
				if (equipMent.IsCanStartUp)
				{
					return true;
				}
			}
			return false;
		}
	}

	public EquipMents()
	{
		m_equips = new EquipMent[16];
		for (int i = 0; i < m_equips.Length; i++)
		{
			m_equips[i] = new EquipMent();
		}
	}

	public EquipMent GetEquipMent(CommonEnum.EquipPart part)
	{
		// Parts at or past 16 return null instead of indexing out of range.
		if ((int)part >= 16)
		{
			return null;
		}
		return m_equips[(int)part];
	}

	/// <summary>
	/// Maps an item's equip type to the slot it should go into. Unlisted codes, such as 11 and 12,
	/// give EquipPart.Length.
	/// </summary>
	public CommonEnum.EquipPart GetEquipMent(int _equipMentType)
	{
		CommonEnum.EquipPart result = CommonEnum.EquipPart.Length;
		switch (_equipMentType)
		{
		case 1:
			result = CommonEnum.EquipPart.Weapon;
			break;
		case 2:
			result = CommonEnum.EquipPart.Assistant;
			break;
		case 3:
			result = CommonEnum.EquipPart.Clothe;
			break;
		case 4:
			result = CommonEnum.EquipPart.Head;
			break;
		case 5:
			result = CommonEnum.EquipPart.Belt;
			break;
		case 6:
			result = CommonEnum.EquipPart.Boot;
			break;
		case 7:
			result = CommonEnum.EquipPart.NeckLace;
			break;
		case 8:
			// Bracelets use slots 3 and 8. LeftBracelet is chosen when only slot 8 is filled, and
			// RightBracelet when only slot 3 is. With both filled, RightBracelet is chosen only if
			// slot 3's item has the higher Fighting. With both empty, the result is LeftBracelet.
			if (m_equips[3].m_Item == null && m_equips[8].m_Item != null)
			{
				result = CommonEnum.EquipPart.LeftBracelet;
			}
			else if (m_equips[3].m_Item != null && m_equips[8].m_Item == null)
			{
				result = CommonEnum.EquipPart.RightBracelet;
			}
			else if (m_equips[3].m_Item != null && m_equips[8].m_Item != null && m_equips[3].m_Item.Fighting > m_equips[8].m_Item.Fighting)
			{
				result = CommonEnum.EquipPart.RightBracelet;
			}
			else
			{
				result = CommonEnum.EquipPart.LeftBracelet;
			}
			break;
		case 9:
			// Rings follow the same rule with slots 4 and 7: RightRing when only slot 4 is filled
			// or when slot 4 has the higher Fighting, otherwise LeftRing.
			if (m_equips[4].m_Item == null && m_equips[7].m_Item != null)
			{
				result = CommonEnum.EquipPart.LeftRing;
			}
			else if (m_equips[4].m_Item != null && m_equips[7].m_Item == null)
			{
				result = CommonEnum.EquipPart.RightRing;
			}
			else if (m_equips[4].m_Item != null && m_equips[7].m_Item != null && m_equips[4].m_Item.Fighting > m_equips[7].m_Item.Fighting)
			{
				result = CommonEnum.EquipPart.RightRing;
			}
			else
			{
				result = CommonEnum.EquipPart.LeftRing;
			}
			break;
		case 10:
			result = CommonEnum.EquipPart.Medal;
			break;
		case 13:
			result = CommonEnum.EquipPart.MaBiKing;
			break;
		case 14:
			result = CommonEnum.EquipPart.HuShenKing;
			break;
		case 15:
			result = CommonEnum.EquipPart.FuHuoKing;
			break;
		}
		return result;
	}

	public Item GetEquipMentItem(CommonEnum.EquipPart part)
	{
		if ((int)part >= 16)
		{
			return null;
		}
		return m_equips[(int)part].m_Item;
	}

	/// <summary>
	/// Scans every slot without stopping, so if two slots hold the same ID the later slot's item is
	/// returned; returns null when none match.
	/// </summary>
	public Item GetEquipMentItemByID(long ID)
	{
		Item result = null;
		for (int i = 0; i < m_equips.Length; i++)
		{
			if (m_equips[i].m_Item != null && m_equips[i].m_Item.ID.Equals(ID))
			{
				result = m_equips[i].m_Item;
			}
		}
		return result;
	}

	/// <summary>
	/// Unlike GetEquipMent(int), types 8 and 9 always read the LeftBracelet and LeftRing slots.
	/// Unlisted codes give null.
	/// </summary>
	public Item GetEquipMentItem(int _equipMentType)
	{
		Item result = null;
		switch (_equipMentType)
		{
		case 1:
			result = GetEquipMentItem(CommonEnum.EquipPart.Weapon);
			break;
		case 2:
			result = GetEquipMentItem(CommonEnum.EquipPart.Assistant);
			break;
		case 3:
			result = GetEquipMentItem(CommonEnum.EquipPart.Clothe);
			break;
		case 4:
			result = GetEquipMentItem(CommonEnum.EquipPart.Head);
			break;
		case 5:
			result = GetEquipMentItem(CommonEnum.EquipPart.Belt);
			break;
		case 6:
			result = GetEquipMentItem(CommonEnum.EquipPart.Boot);
			break;
		case 7:
			result = GetEquipMentItem(CommonEnum.EquipPart.NeckLace);
			break;
		case 8:
			result = GetEquipMentItem(CommonEnum.EquipPart.LeftBracelet);
			break;
		case 9:
			result = GetEquipMentItem(CommonEnum.EquipPart.LeftRing);
			break;
		case 10:
			result = GetEquipMentItem(CommonEnum.EquipPart.Medal);
			break;
		case 13:
			result = GetEquipMentItem(CommonEnum.EquipPart.MaBiKing);
			break;
		case 14:
			result = GetEquipMentItem(CommonEnum.EquipPart.HuShenKing);
			break;
		case 15:
			result = GetEquipMentItem(CommonEnum.EquipPart.FuHuoKing);
			break;
		}
		return result;
	}

	public void SetEquipMent(gs2c_sync_equip_event message)
	{
		PlayerData playerData = SingleInstance<GameGlobalData>.instance.playerData;
		switch (message.is_equip)
		{
		// is_equip 0 moves the slot's item to inventory position index, and 1 equips the inventory
		// item at index. -1 empties the slot without touching the inventory or the model.
		case 0:
			m_equips[message.part].EquipGetOFF(message.index);
			// Parts 13, 14 and 15 raise no MainPlayerEquipChange event but still go through the
			// model check.
			if (message.part != 13 && message.part != 14 && message.part != 15)
			{
				SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerEquipChange, message.part);
			}
			CheakIsNeedChangeModel(message.part);
			break;
		case 1:
			m_equips[message.part].EquipPutON(message.index);
			if (message.part != 13 && message.part != 14 && message.part != 15)
			{
				SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerEquipChange, message.part);
			}
			CheakIsNeedChangeModel(message.part);
			break;
		case -1:
			m_equips[message.part].m_Item = null;
			break;
		}
		// The three reminder events fire after every message, including is_equip values that match
		// no case.
		SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.IntensifyReminder);
		SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReminder);
		SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.StartUpReminder);
	}

	public void Init(gs2c_player_property message)
	{
		// Only slots named in the message are replaced; all other slots keep their current
		// contents. Slot 1 seeds the clothing config id, and slot 5 the weapon config id.
		foreach (item_info equip in message.equips)
		{
			EquipMent equipMent = null;
			if (equip.index >= 16)
			{
				continue;
			}
			equipMent = new EquipMent(equip);
			m_equips[equip.index] = equipMent;
			if (equip.index == 1)
			{
				SingleInstance<GameGlobalData>.instance.playerData.m_info.m_configID = equip.item_id;
			}
			if (equip.index == 5)
			{
				SingleInstance<GameGlobalData>.instance.playerData.m_info.m_weaponConfigID = equip.item_id;
			}
		}
	}

	private void ChangeClotheMesh(Item m_Item)
	{
		// Starts from the career's default model (careers 1 to 3, otherwise empty) and resets the
		// config id, so a null or mesh-less item restores the default look.
		string empty = string.Empty;
		int career = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_career;
		switch (career)
		{
		case 1:
			empty = CONST.ZSINIT_MODEL;
			break;
		case 2:
			empty = CONST.FSINIT_MODEL;
			break;
		case 3:
			empty = CONST.DSINIT_MODEL;
			break;
		default:
			empty = string.Empty;
			break;
		}
		SingleInstance<GameGlobalData>.instance.playerData.m_info.m_configID = 0;
		MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_configID = 0;
		if (m_Item != null && m_Item.EquipMesh != null && m_Item.EquipMesh != string.Empty)
		{
			empty = m_Item.EquipMesh;
			career = m_Item.UseCareer;
			// With UseCareer 0, the mesh field is decoded into a list and the entry at career
			// minus one is used. Any other UseCareer value uses the mesh string as it is.
			if (career.Equals(0))
			{
				string[] array = SingleInstance<Helpers>.instance.NormalDecode(m_Item.EquipMesh);
				switch (MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_career)
				{
				case 1:
					empty = array[0];
					break;
				case 2:
					empty = array[1];
					break;
				case 3:
					empty = array[2];
					break;
				default:
					empty = string.Empty;
					break;
				}
			}
			MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_configID = m_Item.ItemID;
			SingleInstance<GameGlobalData>.instance.playerData.m_info.m_configID = m_Item.ItemID;
		}
		SingleInstance<GameGlobalData>.instance.playerData.m_info.m_modelName = empty;
		MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_modelName = empty;
		SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerClotheChange);
	}

	/// <summary>
	/// Writes the weapon config id, or 0 when nothing is equipped, to both player records, then
	/// raises MainPlayerWeaponChange.
	/// </summary>
	private void ChangeWeaponMesh(Item m_Item)
	{
		if (m_Item == null)
		{
			MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_weaponConfigID = 0;
			SingleInstance<GameGlobalData>.instance.playerData.m_info.m_weaponConfigID = 0;
			SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerWeaponChange);
		}
		else
		{
			MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_weaponConfigID = m_Item.ItemID;
			SingleInstance<GameGlobalData>.instance.playerData.m_info.m_weaponConfigID = m_Item.ItemID;
			SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerWeaponChange);
		}
	}

	/// <summary>
	/// Slot 5 drives the weapon and slot 1 the clothing model; any other part changes nothing. The
	/// first two branches handle an emptied slot, and the last passes on the equipped item.
	/// </summary>
	private void CheakIsNeedChangeModel(int _part)
	{
		int num = 5;
		int num2 = 1;
		if (_part.Equals(num) && m_equips[num].m_Item == null)
		{
			ChangeWeaponMesh(null);
		}
		else if (_part.Equals(num2) && m_equips[num2].m_Item == null)
		{
			ChangeClotheMesh(null);
		}
		else
		{
			if (_part.Equals(num))
			{
				ChangeWeaponMesh(m_equips[num].m_Item);
			}
			if (_part.Equals(num2))
			{
				ChangeClotheMesh(m_equips[num2].m_Item);
			}
		}
	}
}
