/*
 * Holds the client's bag, warehouse, shop and skill state in memory, fills it from server
 * messages, and reports each change to the UI through UIEventManager events. ItemManager keeps
 * backpack items keyed by package position and warehouse items in a plain list. PackageListInit
 * rebuilds either collection in full, and the add, remove and change calls then update it item by
 * item. MallManager groups shop entries by item type and keeps two fixed per-index arrays.
 * MainCharacterSkills builds a skill table from per-career defaults, lays the server's learned
 * skills over it, and keeps a shortcut-slot array in step with each skill's m_slotIndex; it treats
 * id / 10 as the table key and id % 10 as the level.
 */
using UnityCommon.DebugTools;
using CommonEnum;
using System.Collections.Generic;
using System;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityEngine;

#region item class
/// <summary>
/// A stone in a hole. The constructor uses strone_data_id to look up the icon in ItemDefManager and
/// the description and level in StoneDefManager. A missed lookup leaves the matching strings empty,
/// so after construction every string field is non-null.
/// </summary>
public struct Stone_Item_Info
{
    public Int32 hole_id;
    public Int32 type;
    public Int32 strone_data_id;
    public Int32 bind;
    public string desc;
    public string icon;
    public string lv;
    public Stone_Item_Info(Int32 _hole_id,Int32 _type,Int32 _strone_data_id,Int32 _bind)
    {
        hole_id = _hole_id;
        type = _type;
        strone_data_id = _strone_data_id;
        bind = _bind;

        ItemDef tmpDef = ItemDefManager.instance.GetDataByID(strone_data_id);
        if (tmpDef != null)
        {
            icon = tmpDef.m_bagicon;
        }
        else
        {
            icon = string.Empty;
        }

        // This second lookup uses the same id against a different table, so it can miss even when
        // the icon lookup above succeeded.
        StoneDef _def = StoneDefManager.instance.GetDataByID(strone_data_id);
        if(_def!=null)
        {
            desc = _def.m_desc;
            lv = _def.m_level.ToString();
        }
        else
        {
            desc = string.Empty;
            lv = string.Empty;
        }
    }
}
#endregion

/// <summary>
/// Backpack and warehouse contents. A full list from the server replaces a collection outright, and
/// later messages patch single items. Each mutation raises a bag-specific UI event after the data
/// has changed, so listeners read the new state.
/// </summary>
public class ItemManager
{
    /// <summary>
    /// Keyed by package position, so each slot holds at most one Item.
    /// </summary>
    private Dictionary<Int32, Item> m_items;

    /// <summary>
    /// The warehouse has no key. Removal and change calls find items by PackagePos with a linear
    /// Find that stops at the first match.
    /// </summary>
    private List<Item> m_warehouseItems;
    /// <summary>
    /// Only stored and returned through CurGridNum; nothing in this class reads it.
    /// </summary>
    private Int32 m_curGridNum;
    public ItemManager()
    {
        m_items = new Dictionary<int, Item>();
        m_warehouseItems = new List<Item>();
    }

    public Int32 CurGridNum
    {
        get { return m_curGridNum; }
        set {m_curGridNum=value;}
    }
    public Int32 CurBoxNum { get; set; }

    public List<Item> WarehouseItems
    {
        get { return m_warehouseItems; }
    }
    /// <summary>
    /// Only the collection named by msg.type is rebuilt, and a message of any other type changes
    /// nothing. The backpack uses Dictionary.Add, so a message that repeats an index throws
    /// ArgumentException partway through the rebuild.
    /// </summary>
    public void PackageListInit(gs2c_bag_items msg)
    {
        if (msg.type.Equals((Int32)ITEM_BAG.PackageBag))
        {
            m_items.Clear();
            for (Int32 i = 0; i < msg.items.Count;i++)
            {
                m_items.Add(msg.items[i].index, new Item(msg.items[i]));
            }
            // Raised once, after the whole rebuild, rather than once per item.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerBagList);
        }
        else if (msg.type.Equals(((Int32)ITEM_BAG.WareHouse)))
        {
            m_warehouseItems.Clear();
            for (Int32 i = 0; i < msg.items.Count; i++)
            {
                m_warehouseItems.Add(new Item(msg.items[i]));
            }

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WHouseBagList);
        }
        

    }

    /// <summary>
    /// Replaces whatever sits at the item's PackagePos, or fills an empty slot. The capacity check
    /// runs first, so once the count reaches MAX_PACKAGE the item is dropped with no event, even
    /// when it would only replace an existing slot.
    /// </summary>
    public void AddItem(Item _item)
    {
        if (m_items.Count >= Helpers.MAX_PACKAGE)
        {
            return;
        }
        Int32 posIndex = _item.PackagePos;
        if (m_items.ContainsKey(posIndex))
        {
            m_items[posIndex] = _item;
        }
        else
        {
            m_items.Add(posIndex, _item);
        }

        SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.MainPlayerBagAdd,_item);

    }

    public void AddWhouseItem(Item _item)
    {

        // An item already in the list is ignored, and no add event is raised.
        if (m_warehouseItems.Contains(_item))
        {
            return;}
        m_warehouseItems.Add(_item);
        SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.WHouseBagAdd, _item);

    }

    /// <summary>
    /// A missing slot logs an error and changes nothing. On success the event carries the slot key,
    /// not the removed Item.
    /// </summary>
    public void RemoveItem(Int32 _key)
    {
        if (!m_items.ContainsKey(_key))
        {
            DebugHelper.LogError(DebugTypeEnum.BugSystem,
                                 string.Format("背包中此{0}格子没有物品", _key), true);
            return;
        }
        m_items.Remove(_key);
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.MainPlayerBagRemove, _key);
    }
    /// <summary>
    /// Removes the first warehouse item at that position. A miss is silent: no log and no event.
    /// </summary>
    public void RemoveWhouseItem(Int32 _key)
    {
        Item _temp=null;
        _temp= m_warehouseItems.Find(x => x.PackagePos.Equals(_key));
        if (_temp != null)
        {
            m_warehouseItems.Remove(_temp);
            SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.WHouseBagRemove, _key);
            
        }
    }

    public bool ContainsBoxHaveItem(Int32 _packagePos)
    {
        return m_items.ContainsKey(_packagePos);
    }

    /// <summary>
    /// A miss logs an error and returns null. ChangeItem relies on that null to skip unknown slots.
    /// </summary>
    public Item GetItem(Int32 _key)
    {
        if (!m_items.ContainsKey(_key))
        {
            DebugHelper.LogError(DebugTypeEnum.BugSystem,
                                 string.Format("背包中此{0}格子没有物品", _key), true);
            return null;
        }
        return m_items[_key];
    }

    /// <summary>
    /// _index is a position in the dictionary's enumeration order, not a package position. An index
    /// past the end logs and returns null. A negative index throws from the list indexer.
    /// </summary>
    public Item GetDicItem(Int32 _index)
    {
        // Copies the entries into a list so they can be reached by position.
        List<KeyValuePair<int, Item>> _templist = new List<KeyValuePair<int, Item>>(m_items);

        if (_index >= _templist.Count)
        {
            DebugHelper.LogError(DebugTypeEnum.BugSystem,
                                 string.Format("背包中此{0}格子没有物品", _index), true);
            return null;
        }

        return _templist[_index].Value;
    }

    /// <summary>
    /// Each change entry's value is compared with the item's current number before the entry is
    /// applied. When the value is larger, a gain message shows the difference: number 3 and value 5
    /// post "…*2". One change event is raised per entry, not one per call.
    /// </summary>
    public void ChangeItem(Int32 _key, IList<change_value> _changList)
    {
        Item _temp = null;
        _temp = GetItem(_key);
        if (_temp != null)
        {
            for (Int32 i = 0; i < _changList.Count; i++)
            {
                if (_changList[i].value - _temp.number > 0)
                {
                    string messageShow = _temp.Name;
                    // The item name is passed through the quality formatter before it goes into
                    // the message.
                    messageShow = Helpers.instance.GetStringByQuality(messageShow, _temp.Quality);
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950156) + "：" + messageShow + "*" + (_changList[i].value - _temp.number));  
                }
                // This is applied after the message, so the difference above is taken against the
                // old number.
                _temp.ItemChangeValue(_changList[i]);
                SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.MainPlayerBagChange, _temp);
            }
        }
        
    }

    /// <summary>
    /// The warehouse counterpart of ChangeItem. It posts no gain message, and an unknown position
    /// is ignored silently.
    /// </summary>
    public void ChangePackageItem(Int32 _key, IList<change_value> _changList)
    {
        Item _temp = null;
        _temp = m_warehouseItems.Find(x => x.PackagePos.Equals(_key));
        if(_temp!=null)
        {
            for (Int32 i = 0; i < _changList.Count; i++)
            {
                _temp.ItemChangeValue(_changList[i]);
                SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.WHouseBagChange, _temp);

            }
        }
    }

    public Int32 ItemCount
    {
        get
        {
            return m_items.Count;
        }
    }
    /// <summary>
    /// Keeps equipment whose UseCareer equals _car or is 0. With _car 2, items with career 2 or 0
    /// are kept and career 3 is skipped. Non-equipment is always skipped, whatever its career.
    /// </summary>
    public List<Item> GetPackageCareerItem(Int32 _car)
    {
        List<Item> tempList = new List<Item>();
        foreach (Item _item in m_items.Values)
        {
            Int32 _tempCar = _item.UseCareer;
            if (!_tempCar.Equals(_car))
            {
                if (!_item.UseCareer.Equals(0))
                {
                    continue;
                }
            }
            if (_item.GetItemType.Equals(ITEM_TYPE.EQUIP_ITEM))
            {
                tempList.Add(_item);
            }

        }
        return tempList;
    }

    /// <summary>
    /// Equipment only. The enum is compared as its Int32 value against Quality.
    /// </summary>
    public List<Item> GetPackageQualityItem(Item_Quality _qua)
    {
        List<Item> _templist = new List<Item>();
        foreach (Item _item in m_items.Values)
        {
            if (_item.Quality.Equals((Int32)_qua) && _item.GetItemType.Equals(ITEM_TYPE.EQUIP_ITEM))
            {
                _templist.Add(_item);
            }
        }
        return _templist;
    }

    public List<Item> GetPackageTypeItem(ITEM_TYPE _type)
    {
        List<Item> _templist = new List<Item>();
        foreach (Item _item in m_items.Values)
        {
            if (_item.GetItemType.Equals(_type))
            {
                _templist.Add(_item);
            }
        }
        return _templist;
    }

    public List<Item> GetPackageTypeItem(ITEM_TYPE _type, ITEM_DETAIL_TYPE detailType)
    {
        List<Item> _templist = new List<Item>();
        foreach (Item _item in m_items.Values)
        {
            if (_item.GetItemType.Equals(_type) && _item.detailtype == (int)detailType)
            {
                _templist.Add(_item);
            }
        }
        return _templist;
    }

    /// <summary>
    /// This overload excludes: it returns items whose type is neither _type1 nor _type2, unlike the
    /// overloads above, which select.
    /// </summary>
    public List<Item> GetPackageTypeItem(ITEM_TYPE _type1, ITEM_TYPE _type2)
    {
        List<Item> _templist = new List<Item>();
        foreach (Item _item in m_items.Values)
        {
            if ((!_item.GetItemType.Equals(_type1)) && (!_item.GetItemType.Equals(_type2)))
            {
                _templist.Add(_item);
            }
        }
        return _templist;
    }

    public List<Item> GetPackageQuickItem()
    {
        List<Item> _templist = new List<Item>();
        foreach (Item _item in m_items.Values)
        {
            if (_item.CanQuickUse.Equals(1))
            {
                _templist.Add(_item);
            }
        }
        return _templist;
    }

    public List<Item> GetPackageIDItem(Int32 _itemId)
    {
        List<Item> _templist = new List<Item>();
        foreach (Item _item in m_items.Values)
        {
            if (_item.ItemID.Equals(_itemId))
            {
                _templist.Add(_item);
            }
        }
        return _templist;
    }

    /// <summary>
    /// Sums number over every stack with that config id, so stacks of 5 and 3 give 8. An absent id
    /// gives 0.
    /// </summary>
    public Int32 GetPackageIDItemNum(Int32 _itemId)
    {
        Int32 _tempNum = 0;
        foreach (Item _item in m_items.Values)
        {
            if (_item.ItemID.Equals(_itemId))
            {
                _tempNum += _item.number;
            }
        }
        return _tempNum;
    }
    /// <summary>
    /// Same as above, but counts only stacks whose Bind equals _Bind.
    /// </summary>
    public int GetPackageIDItemNum(Int32 _itemId, Int32 _Bind)
    {
        Int32 _tempNum = 0;
        foreach (Item _item in m_items.Values)
        {
            Int32 _temp = _item.ItemID;
            if (_temp.Equals(_itemId))
            {
                if (_item.Bind.Equals(_Bind))
                {
                    _tempNum += _item.number;
                }
            }
        }
        return _tempNum;
    }

    /// <summary>
    /// Scans every item. When several match, the last one in enumeration order is returned; with no
    /// match, null.
    /// </summary>
    public Item GetPackageItemByID(long _uuID)
    {
        Item _tempItem = null;
        foreach (Item _item in m_items.Values)
        {
            if (_item.ID.Equals(_uuID))
            {
                _tempItem = _item;
            }
        }
        return _tempItem;
    }

    /// <summary>
    /// Matches on the config ItemID, so with several stacks of one item the last one enumerated
    /// wins.
    /// </summary>
    public Item GetPackageItemByConID(int _id)
    {
        Item _tempItem = null;
        foreach (Item _item in m_items.Values)
        {
            if (_item.ItemID.Equals(_id))
            {
                _tempItem = _item;
            }
        }
        return _tempItem;
    }
    private void Sort()
    {
        if (m_items.Count > 0)
        {
        }
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerBagList);
    }

    /// <summary>
    /// Orders by ItemID, number, Bind and Quality, each descending, and then by item type
    /// ascending. With ItemIDs 5 and 3, the 5 comes first.
    /// </summary>
    private int ComperPackegPos(Item t0, Item t1)
    {
        if (t0.ItemID != t1.ItemID)
        {
            return t1.ItemID.CompareTo(t0.ItemID);
        }
        else if (t0.number != t1.number)
        {
            return t1.number.CompareTo(t0.number);
        }
        else if (t0.Bind != t1.Bind)
        {
            return t1.Bind.CompareTo(t0.Bind);
        }
        else if (t0.Quality != t1.Quality)
        {
            return t1.Quality.CompareTo(t0.Quality);
        }
        else if (t0.GetItemType != t1.GetItemType)
        {
            return t0.GetItemType.CompareTo(t1.GetItemType);
        }

        return 0;

    }
}

#region 商城
/// <summary>
/// One shop entry, copied from a shop_item. The constructor sets nothing, so the fields hold
/// defaults until Init runs.
/// </summary>
public class MallData
{
    public ItemDef m_def;

    public Int32 m_id;
    public Int32 m_itemID;
    public Int32 m_mallType;
    public Int16 m_priceType;
    public Int32 m_price;
    public Int32 m_limit;
    public Int32 m_order;
    public Int32 m_sellPrice;

    public MallData()
    {

    }

    public void Init(shop_item item)
    {
        m_id = item.shop_id;
        m_itemID = item.item_data_id;
        // The definition is looked up by item id and stored with the entry.
        m_def =ItemDefManager.instance.GetDataByID(m_itemID);
        m_mallType = item.item_type;
        m_priceType = (Int16)item.price_type;
        m_price= item.price;
        m_order = item.order;
        m_limit = item.limit;
        m_sellPrice = item.sell_price;
    }
}
/// <summary>
/// Shop catalogue grouped by item type, plus two per-index arrays that the setters below overwrite.
/// </summary>
public class MallManager : SingleInstance<MallManager>
{
    /// <summary>
    /// Null until Init runs. GetMallItem checks for that.
    /// </summary>
    private Dictionary<Int32, List<MallData>> m_dic;

    /// <summary>
    /// Both arrays have exactly 9 entries. The setters index them directly, so an index outside 0–8
    /// throws IndexOutOfRangeException.
    /// </summary>
    public Int32[] m_mallTotals;
    public Int32[] m_boughtCount;

    public Int32 m_time;

    public Boolean b_openMall;
    public MallManager()
    {
        m_mallTotals = new int[9];
        m_boughtCount =new int[9];
    }

    /// <summary>
    /// Each call builds a new dictionary, discarding any earlier catalogue. Entries keep message
    /// order within their type.
    /// </summary>
    public void Init(gs2c_get_shop_items items)
    {
        m_dic = new Dictionary<int, List<MallData>>();
        foreach(shop_item item in items.shop_items)
        {
            Int32 itemType = item.item_type;
            MallData data = new MallData();
            data.Init(item);

            if (m_dic.ContainsKey(itemType))
            {
                m_dic[itemType].Add(data);
            }
            else
            {
                List<MallData> tempList = new List<MallData>();
                tempList.Add(data);
                m_dic.Add(itemType, tempList);
            }
        }
    }

    /// <summary>
    /// Returns a new list so callers can reorder or trim it without changing the stored grouping.
    /// The MallData objects themselves are shared. Returns null before Init or for a type with no
    /// entries.
    /// </summary>
    public List<MallData> GetMallItem(Int32 type)
    {
        if (m_dic != null && m_dic.ContainsKey(type))
        {
            return new List<MallData>(m_dic[type]);
        }
        return null;
    }

    public void SetWorldLimitChange(Int32 index, Int32 limit)
    {
        m_mallTotals[index] = limit;
    }

    public void SetBoughtNumberChange(Int32 index, Int32 number)
    {
        m_boughtCount[index] = number;
    }
}
#endregion
/// <summary>
/// Plays each active skill's effect once, the first time LoadResource runs on this instance.
/// </summary>
public class InitSkillResource : SingleInstance<InitSkillResource>
{
    private bool m_bInit;
    public InitSkillResource()
    { }

    public bool Init
    {
        get { return m_bInit; }
    }

    public void LoadResource()
    {
        if (!m_bInit)
        {
            // The flag is set before the loop, so any later call, including one made after the
            // loop throws, does nothing.
            m_bInit = true;

            //下载技能特效
            List<Skill> _skills = GameGlobalData.instance.playerData.m_skill.GetSkills(SkillType.Actively);

            foreach (Skill _skill in _skills)
            {
                SkillDef tempDef = _skill.GetInfo();
                if (tempDef.m_skillres == string.Empty) continue;

                // The effect class is chosen by effect type. PostionTarget and PostionSelf both
                // use PosEffect, and any other type plays nothing. The returned effects are not
                // kept.
                switch (tempDef.m_effectType)
                {
                    case (Int32)SkillEffectType.TargetEffect:
                        TargetEffect m_tarEffect = EffectManager.instance.Play<TargetEffect>(tempDef.m_skillres, 1);
                        break;
                    case (Int32)SkillEffectType.DirectionEffect:
                        DirEffect m_dirEffect = EffectManager.instance.Play<DirEffect>(tempDef.m_skillres, 1);
                        break;
                    case (Int32)SkillEffectType.PostionTarget:
                        PosEffect m_posEffect = EffectManager.instance.Play<PosEffect>(tempDef.m_skillres, 1);
                        break;
                    case (Int32)SkillEffectType.PostionSelf:
                        PosEffect posEffect = EffectManager.instance.Play<PosEffect>(tempDef.m_skillres, 1);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}

/// <summary>
/// The player's skill table and shortcut bar. It is driven by server messages and by UI events
/// subscribed in the constructor, and it reports slot changes back through SkillSlotData.
/// </summary>
public class MainCharacterSkills : SingleInstance<MainCharacterSkills>
{
    /// <summary>
    /// Keyed by base id (full id / 10). The value is the Skill for the current level, so replacing
    /// a skill keeps its key.
    /// </summary>
    private Dictionary<Int32, Skill> m_skillDic;

    /// <summary>
    /// Full skill ids per shortcut slot, with 0 meaning empty. An occupied slot i should hold a
    /// skill whose m_slotIndex is i, and unslotted skills carry -1.
    /// </summary>
    private Int32[] m_slot;

    /// <summary>
    /// Subscribes the handlers once, when the singleton is built.
    /// </summary>
    public MainCharacterSkills()
    {
        m_skillDic = new Dictionary<int, Skill>();
        m_slot = new Int32[GameDefaultSet.s_skillSlotNumber];
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SkillButton, UseSkill);
        SingleInstance<UIEventManager>.instance.AddEvent<SkillType>(UIEventEnum.SkillType_Click, SendSkillInfos);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Refresh_SkillSlot, SendSlotData);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Skill_Clean_Button, Clean);
    }

    /// <summary>
    /// Returns the live array, so writes through it change slot state directly. Clean and
    /// ResetDefSkill replace the array, so a reference taken earlier goes stale.
    /// </summary>
    public Int32[] slot
    {
        get { return m_slot; }
    }
	
	/// <summary>
	/// Clears the slots and rebuilds the table from the career's defaults, which are ';'-separated
	/// full ids. For example, "100113;100221" adds key 10011 holding 100113 and key 10022 holding
	/// 100221. Any empty or non-numeric piece makes Int32.Parse throw, and a repeated base id makes
	/// Add throw.
	/// </summary>
	public void ResetDefSkill(Int32 career)
	{
		m_slot = new Int32[GameDefaultSet.s_skillSlotNumber];
		m_skillDic.Clear();
		
		string tmp  = DefaultSkillDefManager.instance.GetDataByID(career).m_actively;
		char[] mark = new char[] { ';' };
		string[] strS = tmp.Split(mark);
		foreach(string each in strS)
		{
			Int32 actSkillsList = Int32.Parse(each);
			Int32 skillId = actSkillsList / 10;
			Int32 skillLevel = actSkillsList % 10;
			m_skillDic.Add(skillId, new Skill(actSkillsList,false));
		}
		
		tmp  = DefaultSkillDefManager.instance.GetDataByID(career).m_passivity;
		// Only the passive list may be empty. The active list above is parsed without this check.
		if (tmp == string.Empty) return;
        
		strS = tmp.Split(mark);
		foreach(string eachPassId in strS)
		{
			Int32 skillPassId = Int32.Parse(eachPassId);
			Int32 skillPassIdSkillId = skillPassId / 10;
			Int32 skillPassIdskillLevel = skillPassId % 10;
			m_skillDic.Add(skillPassIdSkillId, new Skill(skillPassId,false));
		}
	}
	
    /// <summary>
    /// The defaults must be in place first, because CreateSkill replaces entries only for keys that
    /// already exist. A place of -1 leaves a skill off the bar, and any other place must lie inside
    /// the slot array.
    /// </summary>
    public void InitSkill(gs2c_player_property message)
    {
		Int32 skillNumber = message.skills.Count;

        ResetDefSkill(message.career);
		
		for (Int32 i = 0; i < skillNumber; i++)
        {
            player_skill_info _tempSkill = message.skills[i];
            CreateSkill(_tempSkill.skill_id);

            //快捷栏
            if (_tempSkill.place != -1 && m_skillDic.ContainsKey(_tempSkill.skill_id / 10))
            {
                m_slot[_tempSkill.place] = _tempSkill.skill_id;
                // A skill that CreateSkill skipped because its base id was not among the defaults
                // is not slotted.
                m_skillDic[_tempSkill.skill_id / 10].m_slotIndex = _tempSkill.place;
            }
        }
    }

    /// <summary>
    /// Takes a base id, not a full id, unlike the other skill methods here.
    /// </summary>
    public void RemoveSkill(Int32 id)
    {
        if (m_skillDic.ContainsKey(id))
        {
            m_skillDic.Remove(id);
        }
    }

    /// <summary>
    /// An id of -1 clears the slot; this requires the slot to hold a skill whose base id is in the
    /// table. Otherwise the skill is moved there, swapping with any occupant. For example, if slot
    /// 0 holds A and B sits in slot 2, SetSlot(0, B) clears slot 2, puts A there with m_slotIndex
    /// 2, and puts B in slot 0. An unslotted B sends A to -1. An out-of-range slot changes nothing,
    /// but the data event still fires.
    /// </summary>
    public void SetSlot(Int32 slot, Int32 id)
    {
        if (slot < m_slot.Length)
        {
            if (id == -1)
            {
                Skill t = m_skillDic[m_slot[slot] / 10];
                m_slot[slot] = 0;
                t.m_slotIndex = -1;
            }
            else
            {
                for (Int32 i = 0; i < m_slot.Length; i++)
                {
                    // Removes the same id from any other slot so a skill never appears twice on
                    // the bar.
                    if (m_slot[i] == id && i != slot) m_slot[i] = 0;
                }
                Skill skill2 = m_skillDic[id / 10];
                if (m_slot[slot] != 0)
                {
                    Skill skill1 = m_skillDic[m_slot[slot] / 10];
                    skill1.m_slotIndex = skill2.m_slotIndex;
                    if (skill2.m_slotIndex != -1) m_slot[skill2.m_slotIndex] = skill1.GetInfo().m_id;
                }
                m_slot[slot] = id;
                skill2.m_slotIndex = slot;
            }
        }

        SendSlotData();
    }

    /// <summary>
    /// Places a newly gained level-1 active skill into the first empty slot and tells the server.
    /// Passives, higher levels, skills already on the bar, and cases with no empty slot are left
    /// alone.
    /// </summary>
    public void AutoSetSkill(Int32 skillId)
    {
        if (skillId <= 0)
            return;

        SkillDef def = SkillDefManager.instance.GetDataByID(skillId);
        if (def.m_passitive == 1)
            return;

        if (def.m_level > 1)
            return;
        Boolean tmpFlag = false;
        for (int i = 0; i < m_slot.Length; i++)
        {
            if (m_slot[i] == skillId)
            {
                tmpFlag = true;
                break;
            }
        }
        if (!tmpFlag)
        {
            for (int i = 0; i < m_slot.Length; i++)
            {
                if (m_slot[i] == 0)
                {
                    SetSlot(i, skillId);

                    c2gs_set_skill tmpMsg = new c2gs_set_skill();
                    tmpMsg.skill_id = skillId;
                    tmpMsg.position = i;
                    // Sent after the local SetSlot, so the bar has already changed even before the
                    // server replies.
                    MapServer.instance.Send(tmpMsg, GameCode.cmd_c2gs_set_skill);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Takes a full id, turns it into its base id, and ignores ids that are not in the table.
    /// </summary>
    public void SetSkillExp(Int32 id, Int32 exp)
    {
        Int32 baseId = id / 10;
        Skill _tempSkill;
        if (m_skillDic.TryGetValue(baseId, out _tempSkill))
        {
            _tempSkill.exp = exp;
        }
    }

    /// <summary>
    /// Replaces an entry only when its base id is already in the table. The refresh event still
    /// fires with the new Skill even when nothing was stored.
    /// </summary>
    public void LearnSkill(Int32 id)
    {
        Skill skill = new Skill(id, true);
        Int32 baseId = id / 10;
        if (m_skillDic.ContainsKey(baseId)) m_skillDic[baseId] = skill;
        SingleInstance<UIEventManager>.instance.OnEvent<Skill>(UIEventEnum.Refresh_Skill, skill);
    }

    /// <summary>
    /// Builds a new list on each call. Any type other than Actively or Passivity, such as Set,
    /// returns null.
    /// </summary>
    public List<Skill> GetSkills(SkillType t)
    {
        switch (t)
        {
            case SkillType.Actively:
                List<Skill> aSkills = new List<Skill>();
                foreach (KeyValuePair<Int32, Skill> pair in m_skillDic)
                {
                    if (!pair.Value.IsPassivitySkill())
                        aSkills.Add(pair.Value);
                }
                return aSkills;
            case SkillType.Passivity:
                List<Skill> pSkills = new List<Skill>();
                foreach (KeyValuePair<Int32, Skill> pair in m_skillDic)
                {
                    if (pair.Value.IsPassivitySkill())
                        pSkills.Add(pair.Value);
                }
                return pSkills;
            default:
                return null;
        }
    }


    /// <summary>
    /// Same replace-only rule as LearnSkill, but raises no event. Used while InitSkill loads the
    /// server's skills.
    /// </summary>
    void CreateSkill(Int32 id)
    {
        Skill skill = new Skill(id, true);
        Int32 baseId = id / 10;
        if (m_skillDic.ContainsKey(baseId)) m_skillDic[baseId] = skill;
    }

    /// <summary>
    /// The slot comes from the SkillButton event. An empty slot is ignored, and a slot index
    /// outside the array throws.
    /// </summary>
    void UseSkill(Int32 slot)
    {
        Skill skill = null;
        if (m_slot[slot] == 0)
        {
            return;
        }

        if (m_skillDic.TryGetValue(m_slot[slot] / 10, out skill))
        {
            skill.Use(slot);
        }
    }

    /// <summary>
    /// Raises the interface-open event first, then sends the list for the requested type. For Set
    /// it sends learned active skills that are unslotted and whose name matches no slotted skill's
    /// name, together with the slot array.
    /// </summary>
    void SendSkillInfos(SkillType type)
    {
        SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.OpenInterFace,type);
        switch (type)
        {
            case SkillType.Actively:
                List<Skill> aSkills = new List<Skill>();
                foreach (KeyValuePair<Int32, Skill> pair in m_skillDic)
                {
                    if (!pair.Value.IsPassivitySkill())
                    {
                        // These two ids are never listed in the active list sent to the UI.
                        if (pair.Value.GetInfo().m_id == 100101 || pair.Value.GetInfo().m_id == 120001)
                        {
                            continue;
                        }
                        aSkills.Add(pair.Value);
                    }
                }
                SingleInstance<UIEventManager>.instance.OnEvent<List<Skill>, SkillType>(UIEventEnum.Refresh_SkillList, aSkills, type);
                break;
            case SkillType.Passivity:
                List<Skill> pSkills = new List<Skill>();
                foreach (KeyValuePair<Int32, Skill> pair in m_skillDic)
                {
                    if (pair.Value.IsPassivitySkill())
                        pSkills.Add(pair.Value);
                }
                SingleInstance<UIEventManager>.instance.OnEvent<List<Skill>, SkillType>(UIEventEnum.Refresh_SkillList, pSkills, type);
                break;
            case SkillType.Set:
                List<Skill> sSkills = new List<Skill>();
                List<String> skillNames = new List<String>();
                String skillNameAid;
                foreach (KeyValuePair<Int32, Skill> pair in m_skillDic)
                {
                    if (pair.Value.IsLearn())
                    {
                        if (!pair.Value.IsPassivitySkill())
                        {
                            if (pair.Value.m_slotIndex == -1)
                            {
                                foreach (Int32 _id in m_slot)
                                {
                                    if (_id != 0)
                                    {
                                        skillNameAid = SkillDefManager.instance.GetDataByID(_id).m_name;
                                        skillNames.Add(skillNameAid);
                                    }
                                }
                                if (!skillNames.Contains(pair.Value.GetInfo().m_name))
                                {
                                    sSkills.Add(pair.Value);
                                }
                            }
                        }
                    }
                }
                SingleInstance<UIEventManager>.instance.OnEvent<List<Skill>>(UIEventEnum.SetSkillButton, sSkills);
                SingleInstance<UIEventManager>.instance.OnEvent<Int32[]>(UIEventEnum.SetSkillSlot, m_slot);
                break;
        }
    }

    void SendSlotData()
    {
        SingleInstance<UIEventManager>.instance.OnEvent<Int32[]>(UIEventEnum.SkillSlotData, m_slot);
    }

    /// <summary>
    /// Empties the bar by replacing the array. It sends position -1 to the server for every skill
    /// in the table, slotted or not, passives included. It then raises SkillType_Click with Set,
    /// the event SendSkillInfos is registered for in the constructor.
    /// </summary>
    void Clean()
    {
        m_slot = new Int32[GameDefaultSet.s_skillSlotNumber];
        foreach (KeyValuePair<Int32, Skill> skillPair in m_skillDic)
        {
            skillPair.Value.m_slotIndex = -1;
            c2gs_set_skill tempMsg = new c2gs_set_skill();
            tempMsg.skill_id = skillPair.Value.GetInfo().m_id;
            tempMsg.position = -1;
            MapServer.instance.Send(tempMsg, GameCode.cmd_c2gs_set_skill);
        }

        SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, SkillType.Set);
    }

    /// <summary>
    /// The slot holds a full id and the table is keyed by base id, so a slot holding 100113 looks
    /// up 10011. An empty slot returns null. A base id missing from the table makes the indexer
    /// throw.
    /// </summary>
    public Skill GetSlotSkill(int slot)
    {
        int item = m_slot[slot];
        int skillID = item / 10;
        if (skillID != 0)
        {
            return m_skillDic[skillID];
        }
        return null;
    }

    /// <summary>
    /// Resets every skill in the table, whether or not it is on the bar.
    /// </summary>
    public void SetAllCDToOver()
    {
        foreach(Skill each in m_skillDic.Values)
        {
            each.SetCDToOver();
        }
    }

}
