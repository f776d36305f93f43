/*
 * Models one inventory item on the client. It loads the item's static settings from configuration
 * tables by item ID and, when built from a server item_info message, takes per-instance data from
 * it: count, bag slot, bind, strengthening level, luck, stones, attribute lists and star ID.
 * Attribute values sit in separate dictionaries keyed by Attribute_Type cast to int: base, random,
 * strengthening, refine, gem totals and star. Display helpers turn these into "label:value"
 * strings; each Min/Max attack pair becomes one "label:min-max" line, and random values are
 * coloured by the tier they fall in within Equip_rand_propDef. Change methods replace a dictionary
 * or the stone list and rebuild derived data, and GetFightValue weights four of the dictionaries
 * into one score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityCommon.DebugTools;

public class Item
{
    /// <summary>
    /// Divisor applied to Max_HP in GetFightValue, indexed by the player's career minus 1. With
    /// three entries only careers 1 to 3 have a value, and any other career throws
    /// IndexOutOfRangeException there.
    /// </summary>
    private static float[] s_careerFightValueLeftMultiplying = new float[]
    {
        0.9f,   // 狂战士s2
        0.7f,   // 魔法师
        0.8f,   // 神射手          
    };
    /// <summary>
    /// Divisor applied to the summed physical and magic defence in GetFightValue, indexed the same
    /// way as the HP table, so a larger entry lowers that career's defence share of the score.
    /// </summary>
    private static float[] s_careerFightValueDefMultiplying= new float[]
    {
        1.5f,  // 狂战士s2
        1.3f,   // 魔法师
        1.4f,   // 神射手          
    };

    /// <summary>
    /// Set from the message in the network constructor, then overwritten by the table type inside
    /// AnalysisItemInfo whenever the item row exists, so the table value wins.
    /// </summary>
    private ITEM_TYPE m_ItemType; // 道具类型
    private long m_ID; //道具ID
    private int m_ItemID;// 道具配置ID
    /// <summary>
    /// Key into Equip_starDefManager. An equip item received with 0 gets a key built from m_ItemID
    /// in the network constructor, and SetEquipStart replaces it later.
    /// </summary>
    private long m_EquipStartID;// 装备升星配置ID
    /// <summary>
    /// Row from ItemDefManager. It stays null if the item ID has no row, and the network
    /// constructor reads it directly.
    /// </summary>
    private ItemDef m_itemInfo;
    /// <summary>
    /// Random-attribute ranges for equip items. It stays null when the table lacks the item or when
    /// AnalysisItemInfo returns early, and GetRandAttLevel then yields -1 for every value.
    /// </summary>
    private Equip_rand_propDef m_randAttDef;
    /// <summary>
    /// Replaced, not updated, when the count changes in ItemChangeValue, so a Counter obtained
    /// earlier through count keeps the old number.
    /// </summary>
    private Counter m_count = null; //数量
    private int m_packagePos;// 所在包裹位置
    private int m_bind; // 是否绑定
    private int m_strongLevel; // 强化的等级
    private int m_endure;// 耐久

    private int m_expire_time;  //时间片时间
    private int m_detailtype;    // 细分类型
    private int m_ifuse;       // 是否能使用
    private int m_canShow;     // 是否在引导中展示
    private string m_name;     // 名称
    private int m_sex;         // 性别
    private string m_icon;     //图标
    private string m_equipMesh;  // 装备模型
    private string m_description; // 描述
    private int m_overlaycnt;   // 最大堆叠数量
    private int m_buyType;  // 购买价格类型
    private int m_buyPrice;  // 购买价格
    private int m_canSale; // 是否可出售
    private int m_sellType;    // 出售价格类型
    private int m_sellPrice; // 出售价格
    private int m_usecareer; // 适用职业
    private int m_uselevel;  // 使用需求等级
    private int m_equiplevel; //  装备等级
    private int m_quality;  // 品阶
    private int m_equipment; //  是否装备
    private int m_fighting; // 战斗力
    private int m_lucky;// 幸运值

    private int m_equipQuality;    // 装备升星品阶
    private int m_equipStart; // 装备升星星级
    private int m_canQuickUse;    // 是否可快捷使用
    private int m_autoDrink; // 是否可自动喝药
    private int m_param1;   // 参数1
    private int m_param2;    // 参数2
    private int m_param3;// 参数3
    private int m_param4;// 参数4
    private int m_param5;// 参数5
    private int m_inlayLevel;       // 镶嵌等级

    /// <summary>
    /// Holds one entry per hole once AnalysisItemStone has merged by hole_id. Entries are value
    /// types, so an edit must be written back into the list by index to take effect.
    /// </summary>
    private List<Stone_Item_Info> m_stones = new List<Stone_Item_Info>();// 镶备上的宝石
    /// <summary>
    /// A Min/Max attack pair is stored under two separate keys here but shown as a single line by
    /// the display helpers.
    /// </summary>
    private Dictionary<int, int> m_baseAttribute = new Dictionary<int, int>(); // 基本属性
    private Dictionary<int, int> m_randAttribute = new Dictionary<int, int>(); // 随机属性
    private Dictionary<int, int> m_baseStrongAttribute = new Dictionary<int, int>(); // 强化基本属性
    private Dictionary<int, int> m_randBaptizeAttribute = new Dictionary<int, int>(); // 洗练属性
    /// <summary>
    /// Keyed by the language string of each attribute type, with the raw table text as value. Only
    /// AnalysisItemInfo fills it, and only for equip items.
    /// </summary>
    private Dictionary<string, string> m_localBaseAttribute = new Dictionary<string, string>();  // 本地表基础属性

    /// <summary>
    /// Summed totals of every filled hole, rebuilt from empty by AssemblyStoneAttribute after any
    /// stone change. GetAttributeValue reads it for the fight score.
    /// </summary>
    private Dictionary<int, int> m_baseStoneAttribute = new Dictionary<int, int>();// 镶嵌宝石属性
    /// <summary>
    /// Attributes of the current star row. GetEquipStartAttribute shows them, but GetAttributeValue
    /// does not read them, so they do not enter the fight score.
    /// </summary>
    private Dictionary<int, int> m_startAttribute = new Dictionary<int, int>();// 装备升星属性

    /// <summary>
    /// Builds an item from table data only, with no instance ID, bag slot or attribute lists. The
    /// count comes from Counter's parameterless constructor.
    /// </summary>
    public Item(int id)
    {
        m_count = new Counter();

        m_ItemID = id;
        AnalysisItemInfo(m_ItemID);
    }
    /// <summary>
    /// Same as the single-argument constructor, but seeds the Counter with the given quantity.
    /// </summary>
    public Item(int id,int number)
    {
        m_count = new Counter(number);
        m_ItemID = id;
        AnalysisItemInfo( m_ItemID);
    }
    /// <summary>
    /// Builds a bag item from a server item_info. It copies the instance fields, loads the table
    /// row, fills medal or gem and attribute data, caches the fight value and then resolves star
    /// data for equip items. AnalysisItemInfo runs first because m_ItemType, m_itemInfo and
    /// m_randAttDef are read by every later step.
    /// </summary>
    public Item(ProtoNetWorkMessage.item_info message)
    {
        m_ID = message.id;
        m_ItemID = message.item_id;
        m_ItemType = (ITEM_TYPE)message.type;
        m_count = new Counter(message.count);
        m_packagePos = message.index;
        m_bind = message.bind;
        m_strongLevel = message.strong_level;
        m_endure = message.endure;
        m_lucky = message.lucky;
        m_expire_time = message.expire_time;
        m_EquipStartID = message.rise_star;
        AnalysisItemInfo(m_ItemID);
        //荣勋道具
        if (m_ItemType.Equals(ITEM_TYPE.HONOR_ITEM))
        {
            AssemblyMedalAttribute(m_ItemID);
        }
        else
        {
            AnalysisItemGemAndAttribute(message);
        }
        // m_itemInfo is dereferenced here without a check, so this constructor needs the item ID
        // to have a row in the item table.
        if (m_itemInfo.m_type == (int)ITEM_TYPE.EQUIP_ITEM || m_itemInfo.m_type == (int)ITEM_TYPE.HONOR_ITEM)
        {
            // The stone totals and attribute dictionaries are already filled at this point, and
            // the score depends on them. It also needs the player's career to be set.
            m_fighting = GetFightValue();
        }
        if (m_ItemType.Equals(ITEM_TYPE.EQUIP_ITEM))
        {
            //  装备类型可能没有ID 根据物id 生成一个
            if (m_EquipStartID.Equals(0))
            {
                // Appends a zero digit, so item 1234567 becomes star ID 12345670. int.Parse throws
                // OverflowException for item IDs above 214748364, because the appended number no
                // longer fits in an int.
                m_EquipStartID = int.Parse(m_ItemID.ToString() + "0");
            }
            AssemblyEquipStartAttribute(m_EquipStartID, ref m_startAttribute);
            // Quality and star level come from the star row. A missing row resets both to 0 rather
            // than keeping earlier values.
            Equip_starDef info  = SingleInstance.SingleInstance<Equip_starDefManager>.instance.GetDataByID(m_EquipStartID);
            if (info != null)
            {
                m_equipQuality = info.m_quality;
                m_equipStart = info.m_star;
            }
            else
            {
                m_equipQuality = 0;
                m_equipStart = 0;
            }
        }
    }

    /// <summary>
    /// 判断自己身上是否有三个及以上相同品阶的宝石
    /// </summary>
    public bool CanComponentGem { get { return this.number >= 3 ? true : false; } }

    /// <summary>
    /// Returns the current Counter object. ItemChangeValue swaps it for a new one, so a reference
    /// read earlier will not see later counts.
    /// </summary>
    public Counter count
    {
        get
        {
            return m_count;
        }
    }
    /// <summary>
    /// Reads through m_count, so it reflects whichever Counter ItemChangeValue stored last.
    /// </summary>
    public int number
    {
        get
        {
            return m_count.number;
        }
    }
    /// <summary>
    /// The raw table row, which is null when the item ID has no row.
    /// </summary>
    public ItemDef info
    {
        get
        {
            return m_itemInfo;
        }
    }
    public ITEM_TYPE GetItemType
    {
        get
        {
            return m_ItemType;
        }
    }
    public int ExpireTime
    {
        get
        {
            return m_expire_time;
        }
    }
    public string Icon
    {
        get 
        {
            return m_icon;
        }
    }
    /// <summary>
    /// Text form of m_strongLevel, for example "5"; Level returns the same value as an int.
    /// </summary>
    public string StrongLevel
    {
        get 
        {
            return m_strongLevel.ToString();
        }
    }
    public int LuckValue
    { 
        get
        {
            return m_lucky;
        }
        set{
            m_lucky = value;
        }
    }
    public int Level
    {
        get 
        {
            return m_strongLevel;
        }
    }
    public int ItemID
    {
        get 
        {
            return m_ItemID;
        }
    }
    /// <summary>
    /// Server instance ID. It stays 0 for items built from an item ID alone.
    /// </summary>
    public long ID
    {
        get 
        {
            return m_ID;
        }
    }
    public int PackagePos
    {
        get
        {
            return m_packagePos;
        }
        set
        {
            m_packagePos = value;
        }
    }
    public string Name
    {
        get 
        {
            return m_name;
        }
    }
    public int Quality
    {
        get
        {
            return m_quality;
        }
    }
    public int CanSele
    {
        get 
        {
            return m_canSale;
        }
    }
    public int Bind
    {
        get
        { 
            return m_bind;
        }
        set 
        {
            m_bind = value;
        }
    }
    public int Endure
    {
        get 
        { 
            return m_endure;
        }
    }
    public int detailtype
    {
        get { return m_detailtype; }
    }
    public int UseLevel
    {
        get
        { 
            return m_uselevel; 
        }
    }
    public int EquipLevel
    {
        get
        {
            return m_equiplevel;
        }
    }
    public int SellValue
    {
        get
        {
            return m_sellPrice;
        }
    }
    public int SellType
    {
        get
        {
            return m_sellType;
        }
    }
    public int BuyValue
    {
        get
        {
            return m_buyPrice;
        }
    }
    public int BuyType
    {
        get
        {
            return m_buyType;
        }
    }
    /// <summary>
    /// Recomputed on every read from the current dictionaries and the current career, unlike
    /// m_fighting, which is set only at construction and in ChangeMedalAttribute.
    /// </summary>
    public int Fighting
    {
        get
        {
            return GetFightValue();
        }
    }
    public int Equipment
    {
        get
        {
            return m_equipment;
        }
    }
    public string EquipMesh
    {
        get
        {
            return m_equipMesh;
        }
    }
    /// <summary>
    /// A gem description holds one text per career, separated by ';', and career 2 picks the second
    /// segment. If the index falls outside the segments, for example a text without ';' and career
    /// 3, the whole text is returned.
    /// </summary>
    public string Description
    {
        get
        {
             if(m_ItemType == ITEM_TYPE.GEM_ITEM)
             {
                 // Career is 1-based while the array is 0-based. A career of 0 gives -1 and falls
                 // through to the full text.
                 int index = Helpers.playerData.m_info.m_career - 1;//策划表索引
                 string[] desAry = m_description.Split(';');
                 if (index >= 0 && index < desAry.Length)
                 {
                     return desAry[index];
                 }
                   
             }   
             return m_description;
        }
    }
    public int UseCareer
    {
        get
        {
            return m_usecareer;
        }
    }
    /// <summary>
    /// Returns the live dictionary, so a caller that edits it changes the item's own data; the two
    /// getters below behave the same way.
    /// </summary>
    public Dictionary<string, string> GetLocalBaseAttribute
    {
        get 
        {
            return m_localBaseAttribute;
        }
    }
    public Dictionary<int, int> GetRandBaptizeAttirbute
    {
        get { return m_randBaptizeAttribute; }
    }
    public List<Stone_Item_Info> GetStone_Item_Info
    {
        get { return m_stones; }
    }
    public int CanQuickUse
    {
        get
        {
            return m_canQuickUse;
        }
    }
    public int IfUse
    {
        get
        {
            return m_ifuse;
        }
    }
    public int Autodrink
    {
        get
        {
            return m_autoDrink;
        }
    }
    public int Overlaycnt
    {
        get
        {
            return m_overlaycnt;
        }
    }
    public int CanShow
    {
        get
        {
            return m_canShow;
        }
    }
    public int Param1
    {
        get
        {
            return m_param1;
        }
    }
    public int Param2
    {
        get
        {
            return m_param2;
        }
    }
    public int Param3
    {
        get
        {
            return m_param3;
        }
    }
    public int Param4
    {
        get
        {
            return m_param4;
        }
    }
    public int Param5
    {
        get
        {
            return m_param5;
        }
    }
    public int Inlaylevel
    {
        get
        {
            return m_inlayLevel;
        }
    }
    public int EquipQuality
    {
        get
        {
            return m_equipQuality;
        }
    }
    public int EquipStart
    {
        get
        {
            return m_equipStart;
        }
    }
    public long EquipStartID
    {
        get
        {
            return m_EquipStartID;
        }
    }
    /// <summary>
    /// Orders by ItemID, descending. It returns 1 when this ID is smaller and -1 otherwise, so
    /// equal IDs also return -1 and never 0.
    /// </summary>
    public int CompareTo(Item _item)
    {
        return (this.ItemID < _item.ItemID ? 1 : -1);
    }
    /// <summary>
    /// Maps the item type to a localized label through language IDs. Types not listed, such as
    /// HONOR_ITEM, return an empty string. COIN_ITEM and VALUE_ITEM share one label, and
    /// SUMMON_ITEM reads from LanguageManager instead of Helpers.
    /// </summary>
    public string GetItemTypeToString()
    {
        string typeString = string.Empty;
        switch (m_ItemType)
        {
            case ITEM_TYPE.CHEST_ITEM:
                typeString = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950104);
                break;
            case ITEM_TYPE.DRUG_ITEM:
                typeString = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950017);
                break;
            case ITEM_TYPE.EQUIP_ITEM:
                typeString = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950105);
                break;
            case ITEM_TYPE.GEM_ITEM:
                typeString = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950106);
                break;
            case ITEM_TYPE.TASK_ITEM:
                typeString = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950107);
                break;
            case ITEM_TYPE.EXPEND_ITEM:
                typeString = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950108);
                break;
            case ITEM_TYPE.COIN_ITEM:
            case ITEM_TYPE.VALUE_ITEM:
                typeString = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950109);
                break;
            case ITEM_TYPE.NORMAL_ITEM:
                typeString = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950110);
                break;
            case ITEM_TYPE.SUMMON_ITEM:
                typeString = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(40100);
                break;
        }
        return typeString;
    }

    /// <summary>
    /// 道具幸运值变动
    /// </summary>
    /// <param name="value"></param>
    public void ItemLuckChangeValue(ProtoNetWorkMessage.gs2c_item_lucky value)
    {
        // Goes through the LuckValue setter; nothing else in this class is recomputed when luck
        // changes.
        this.LuckValue = value.lucky;
    }// end ItemLuckChangeValue


    /// <summary>
    /// 道具属性变动
    /// </summary>
    /// <param name="_chang">变动的道具值</param>
    public void ItemChangeValue(ProtoNetWorkMessage.change_value _chang)
    {
        // Only type 1, which carries the new absolute count, is handled. Every other type leaves
        // the item unchanged.
        int type = _chang.type;
        if (type == 1)
        {
            // The difference is computed before m_count is replaced. With 5 held and a new value
            // of 8, both managers receive +3; with a new value of 2, they receive -3. Swapping the
            // Counter first would make the delta 0.
            SingleInstance.SingleInstance<ActivityManager>.instance.CheckByItem(this.ItemID, (int)_chang.value - this.m_count.number);
            SingleInstance.SingleInstance<TaskManager>.instance.BagItemChange(this.ItemID, (int)_chang.value - this.m_count.number);
            // The new Counter is stored before the UI events below, so listeners that read number
            // see the updated count.
            m_count = new Counter((int)_chang.value);
            //速用面板数量变化
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.BLL_UI_UpdateQuickItemNumber, this.ItemID);

            // Specific item IDs raise their matching reminder event. Only the first matching
            // branch of this chain fires.
            if (ItemID.Equals(47000000))//勋章升阶材料
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReminder);
            }
            else if (ItemID.Equals(40000001) || ItemID.Equals(40000002))//洗练石
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.IntensifyReminder);
            }
            else if (ItemID.Equals(40000012) || ItemID.Equals(71100015) || ItemID.Equals(71100016) || ItemID.Equals(71100017) || ItemID.Equals(71100014))
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WingReminder);
            }
            else if (ItemID.Equals(40000019) || ItemID.Equals(40000020) || ItemID.Equals(40000021))//升级大师玩法所需道具版教材
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.StartUpReminder);
            }
            // Checked apart from the chain above, so this ID raises its event no matter how the
            // earlier branches went.
            if (ItemID.Equals(40000017))
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_ShabakeChangeLabel);
            }
            //宝石背包数量变动
            if (m_ItemType == ITEM_TYPE.GEM_ITEM)
            {
                // The bool argument is read from TipsManager at the moment of the event, after the
                // count has been updated.
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.GemCompound, SingleInstance.SingleInstance<TipsManager>.instance.HavCanGemCompound);
            }
            //技能书背包数量变动
            if (m_ItemType == ITEM_TYPE.EXPEND_ITEM && detailtype == (int)ITEM_DETAIL_TYPE.SKILL_BOOK)
            {
                // Only skill-book consumables refresh the skill reminder. detailtype comes from
                // the table row.
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Skill, SingleInstance.SingleInstance<TipsManager>.instance.HavCanSkillUp);
            }
        }
    }// end ItemChangeValue

    /// <summary>
    /// 将 基础属性 格式化进入list
    /// </summary>
    /// <param name="list"></param>
    public void GetBaseAttribute(ref List<string> list)
    {
        // Appends one string per shown attribute to the caller's list without clearing it, in
        // dictionary enumeration order.
        foreach (KeyValuePair<int, int> o in m_baseAttribute)
        {
            string tmpStr = string.Empty;
            // A Min attack key becomes one combined "label:min-max" line. The matching Max key is
            // skipped below because its value is already in that line, so a Max key with no Min
            // partner produces no line at all.
            if (CheckAssemblyAttribute(o.Key, m_baseAttribute, ref tmpStr, false))
            {
                list.Add(tmpStr);
            }
            else if (o.Key != (int)Attribute_Type.Max_PhyAttack && o.Key != (int)Attribute_Type.Max_MagAttack && o.Key != (int)Attribute_Type.Max_TasAttack)
            {
                // Plain attributes print as "label:value"; for example, a Phy_Defen of 12 gives
                // the defence label, a colon and 12.
                tmpStr = string.Format("{0}:{1}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(o.Key), o.Value);
                list.Add(tmpStr);
            }
        }
    }// end GetBaseAttribute

    /// <summary>
    /// 将 本地表配置基础属性 格式化进入list
    /// </summary>
    /// <param name="list"></param>
    public void GetLocalBaseAttributeList(ref List<string> list)
    {
        // Joins each localized label and its raw table text with ':'. The values are not parsed,
        // so ranges written in the table appear exactly as written.
        foreach (KeyValuePair<string, string> o in m_localBaseAttribute)
        {
            string tmpStr = o.Key + ":" + o.Value;
            list.Add(tmpStr);
        }
    }// end GetLocalBaseAttributeList

    /// <summary>
    /// 将 基础强化属性 格式化进入list
    /// </summary>
    /// <param name="list"></param>
    public void GetBaseStrongAttribute(ref List<string> list)
    {
        // Same layout as GetBaseAttribute, applied to the strengthening bonuses, without colour.
        foreach (KeyValuePair<int, int> o in m_baseStrongAttribute)
        {
            string tmpStr = string.Empty;
            if (CheckAssemblyAttribute(o.Key, m_baseStrongAttribute, ref tmpStr, false))
            {
                list.Add(tmpStr);
            }
            else if (o.Key != (int)Attribute_Type.Max_PhyAttack && o.Key != (int)Attribute_Type.Max_MagAttack && o.Key != (int)Attribute_Type.Max_TasAttack)
            {
                tmpStr = string.Format("{0}:{1}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(o.Key), o.Value);
                list.Add(tmpStr);
            }
        }
    }// end GetBaseStrongAttribute

    /// <summary>
    /// 将 随机属性 格式化进入list
    /// </summary>
    /// <param name="list"></param>
    public void GetRandAttribute(ref List<string> list)
    {
        // Random values are coloured by tier: GetRandAttLevel finds each value's tier, and
        // GetRandAttColor turns that tier into a quality colour.
        foreach (KeyValuePair<int, int> o in m_randAttribute)
        {
            string tmpStr = string.Empty;
            if (CheckAssemblyAttribute(o.Key, m_randAttribute, ref tmpStr, true))
            {
                list.Add(tmpStr);
            }
            else if (o.Key != (int)Attribute_Type.Max_PhyAttack && o.Key != (int)Attribute_Type.Max_MagAttack && o.Key != (int)Attribute_Type.Max_TasAttack)
            {
                // Example: with a range string "5,20;21,40", a value of 30 is tier 1 and gets
                // quality colour 2.
                int level = GetRandAttLevel(o.Key, o.Value);
                tmpStr = string.Format("{0}:{1}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(o.Key), GetRandAttColor(level, o.Value));
                list.Add(tmpStr);
            }
        }
    }// end GetRandAttribute
    /// <summary>
    /// Returns one tier per dictionary entry, in enumeration order. A Min attack key reports the
    /// tier of its Max partner, and the Max key also adds its own tier, so a pair contributes two
    /// entries.
    /// </summary>
    public List<int> GetRandAttributeLevel()
    {
        List<int> li = new List<int>();
        foreach (KeyValuePair<int, int> o in m_randAttribute)
        {
            if (o.Key.Equals((int)Attribute_Type.Min_PhyAttack))
            {
                int Minva = 0;
                // Minva receives the Max value. If the Max key is absent it stays 0, and the tier
                // is computed for 0.
                m_randAttribute.TryGetValue((int)Attribute_Type.Max_PhyAttack, out Minva);
                int level = GetRandAttLevel((int)Attribute_Type.Max_PhyAttack, Minva);
                li.Add(level);
            }
            else if (o.Key.Equals((int)Attribute_Type.Min_MagAttack))
            {
                int Minva = 0;
                m_randAttribute.TryGetValue((int)Attribute_Type.Max_MagAttack, out Minva);
                int level = GetRandAttLevel((int)Attribute_Type.Max_MagAttack, Minva);
                li.Add(level);
            }
            else if (o.Key.Equals((int)Attribute_Type.Min_TasAttack))
            {
                int Minva = 0;
                m_randAttribute.TryGetValue((int)Attribute_Type.Max_TasAttack, out Minva);
                int level = GetRandAttLevel((int)Attribute_Type.Max_TasAttack, Minva);
                li.Add(level);
            }
            else
            {
                int level = GetRandAttLevel(o.Key, o.Value);
                li.Add(level);
            }
        }
        return li;
    }
    /// <summary>
    /// 将 洗练属性 格式化进入list
    /// </summary>
    /// <param name="list"></param>
    public void GetRandBaptizeAttribute(ref List<string> list)
    {
        // Same as GetRandAttribute, but for the refine attributes, coloured against the same
        // random-range table.
        foreach (KeyValuePair<int, int> o in m_randBaptizeAttribute)
        {
            string tmpStr = string.Empty;
            if (CheckAssemblyAttribute(o.Key, m_randBaptizeAttribute, ref tmpStr, true))
            {
                list.Add(tmpStr);
            }
            else if (o.Key != (int)Attribute_Type.Max_PhyAttack && o.Key != (int)Attribute_Type.Max_MagAttack && o.Key != (int)Attribute_Type.Max_TasAttack)
            {
                int level = GetRandAttLevel(o.Key, o.Value);
                tmpStr = string.Format("{0}:{1}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(o.Key), GetRandAttColor(level, o.Value));
                list.Add(tmpStr);
            }
        }
    }// end GetRandBaptizeAttribute

    /// <summary>
    /// 将 随机属性的类型 加入list
    /// </summary>
    /// <param name="list"></param>
    public void GetRandAttributeKey(ref List<int> list)
    {
        // Max attack keys are left out because each one is represented by its Min partner.
        foreach (KeyValuePair<int, int> o in m_randAttribute)
        {
            if (o.Key != (int)Attribute_Type.Max_PhyAttack && o.Key != (int)Attribute_Type.Max_MagAttack && o.Key != (int)Attribute_Type.Max_TasAttack)
            {
                list.Add(o.Key);
            }
        }
    }// end GetRandAttributeKey
    /// <summary>
    /// 获得装备升星属性
    /// </summary>
    /// <param name="cur"></param>
    /// <param name="nw"></param>
    public void GetEquipStartAttribute(ref List<string> cur, ref List<string> nw)
    {
        // 当前属性
        foreach (KeyValuePair<int, int> o in m_startAttribute)
        {
            // cur receives the current star attributes and nw the next star's, both formatted
            // without colour. Neither list is cleared first.
            string tmpStr = string.Empty;
            if (CheckAssemblyAttribute(o.Key, m_startAttribute, ref tmpStr, false))
            {
                cur.Add(tmpStr);
            }
            else if (o.Key != (int)Attribute_Type.Max_PhyAttack && o.Key != (int)Attribute_Type.Max_MagAttack && o.Key != (int)Attribute_Type.Max_TasAttack)
            {
                tmpStr = string.Format("{0}:{1}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(o.Key), o.Value);
                cur.Add(tmpStr);
            }

        }
        Dictionary<int, int> newUpStar = new Dictionary<int, int>();
        // The next level is reached through m_next_id of the current star row. When the current
        // row is missing, nw is left unchanged.
        Equip_starDef tmp = SingleInstance.SingleInstance<Equip_starDefManager>.instance.GetDataByID(m_EquipStartID);
        if (tmp != null)
        {
            int nextID = tmp.m_next_id;
            // AssemblyEquipStartAttribute clears and fills only the temporary dictionary, so
            // m_startAttribute is untouched.
            AssemblyEquipStartAttribute(nextID, ref newUpStar);
            //新下一级
            foreach (KeyValuePair<int, int> o in newUpStar)
            {
                string tmpStr = string.Empty;
                if (CheckAssemblyAttribute(o.Key, newUpStar, ref tmpStr, false))
                {
                    nw.Add(tmpStr);
                }
                else if (o.Key != (int)Attribute_Type.Max_PhyAttack && o.Key != (int)Attribute_Type.Max_MagAttack && o.Key != (int)Attribute_Type.Max_TasAttack)
                {
                    tmpStr = string.Format("{0}:{1}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(o.Key), o.Value);
                    nw.Add(tmpStr);
                }

            }
            
        }
        newUpStar = null;
    }// end GetEquipStartAttribute

    /// <summary>
    /// 属性变动
    /// </summary>
    /// <param name="list"></param>
    /// <param name="strongLevel"></param>
    public void ChangeBaseStrongAttribute(IList<ProtoNetWorkMessage.properity> list, int strongLevel)
    {
        // Rebuilds the strengthening bonuses, keeping only ids that also exist in m_baseAttribute,
        // so a bonus for an attribute the item lacks is dropped. A message listing the same id
        // twice makes Dictionary.Add throw.
        m_baseStrongAttribute.Clear();
        foreach (KeyValuePair<int, int> o in m_baseAttribute)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].id == o.Key)
                {
                    m_baseStrongAttribute.Add(list[i].id, list[i].value);
                }
            }
        }
        // The level is stored even when no bonus matched.
        m_strongLevel = strongLevel;
    }// end ChangeBaseStrongAttribute

    /// <summary>
    /// 属性变动
    /// </summary>
    /// <param name="list"></param>
    public void ChangeRandBaptizeAttribute(IList<ProtoNetWorkMessage.properity> list)
    {
        // Replaces all refine attributes with the message list, so an empty list leaves the item
        // with none. A repeated id throws from Dictionary.Add.
        m_randBaptizeAttribute.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            m_randBaptizeAttribute.Add(list[i].id, list[i].value);
        }
    }// end ChangeRandBaptizeAttribute
    /// <summary>
    /// 属性变动
    /// </summary>
    /// <param name="list"></param>
    public void ChangeRandAttribute(IList<ProtoNetWorkMessage.properity> list)
    {
        // Same replacement for random attributes. m_fighting is not recached here, though the
        // Fighting property recomputes the score on read.
        m_randAttribute.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            m_randAttribute.Add(list[i].id, list[i].value);
        }
    }// end ChangeRandAttribute
    
    /// <summary>
    ///勋章属性变更
    /// </summary>
    /// <param name="newItemID"></param>
    public void ChangeMedalAttribute(int newItemID)
    {
        // Reloads the table row, rebuilds base and random attributes from MedalDef, then recaches
        // the score. The order matters because each step reads what the previous one set. The
        // strengthening and gem dictionaries are not cleared.
        m_ItemID = newItemID;
        AnalysisItemInfo(m_ItemID);
        AssemblyMedalAttribute(m_ItemID);
        m_fighting = GetFightValue();
    }// end ChangeMedalAttribute

    /// <summary>
    /// 解析镶嵌属性
    /// </summary>
    /// <param name="stone"></param>
    public void AnalysisItemStone(ProtoNetWorkMessage.stone_item_info stone)
    {
        // Adds the stone to a new hole or replaces the stone in an occupied one.
        Stone_Item_Info info = new Stone_Item_Info(stone.hole_id, stone.type, stone.stone_data_id, stone.bind);
        Stone_Item_Info? stoneItem = new Stone_Item_Info?();

        // Finds the last stored entry whose hole matches; stoneItem stays empty when the hole is
        // new.
        m_stones.ForEach(x =>
        {
            if (x.hole_id.Equals(info.hole_id))
            {
                stoneItem = x;
            }
        });
        if (!stoneItem.HasValue)
        {
            m_stones.Add(info);
        }
        else
        {
            // For an occupied hole, the stored type is kept while data id and bind come from the
            // message. The new entry is appended before the old value is removed; Remove drops the
            // first equal element, which is the older entry, so the hole's entry moves to the end.
            m_stones.Add(new Stone_Item_Info(info.hole_id, stoneItem.Value.type, info.strone_data_id, info.bind));
            m_stones.Remove(stoneItem.Value);
        }
        // Totals are rebuilt from the whole list, so a replaced gem's values do not linger.
        AssemblyStoneAttribute();
    }
    /// <summary>
    /// 重铸道具宝石属性
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    public void RecastItemStone(int id, int type)
    {

        // Recasting sets the data ID and bind to 0 for the matching hole. Gem totals are then
        // rebuilt from the whole list.
        Stone_Item_Info info = new Stone_Item_Info(id, type, 0, 0);
        // tempInfo is a copy and is only read; the write goes through m_stones[i], which is what
        // changes the list. The type is also replaced by the given value, and when no hole
        // matches, the list stays as it was.
        for (int i = 0; i < m_stones.Count; i++)
        {
            Stone_Item_Info tempInfo = m_stones[i];
            if (tempInfo.hole_id.Equals(id))
            {
                m_stones[i] = info;
            }
        }
        AssemblyStoneAttribute();
    }// end RecastItemStone


    /// <summary>
    /// 属性变动
    /// </summary>
    /// <param name="strongLevel"></param>
    public void SetStrongLevel(int strongLevel)
    {
        // Sets only the level. The strengthening dictionary is updated separately by
        // ChangeBaseStrongAttribute.
        m_strongLevel = strongLevel;
    }// end SetStrongLevel

    /// <summary>
    /// 属性变动
    /// </summary>
    /// <param name="equipStartID"></param>
    /// <param name="bind"></param>
    public void SetEquipStart(long equipStartID,int bind)
    {
        // Rebuilds m_startAttribute for the new star ID, then reads the row to refresh quality and
        // star.
        m_EquipStartID = equipStartID;
        AssemblyEquipStartAttribute(m_EquipStartID, ref m_startAttribute);
        Equip_starDef info = SingleInstance.SingleInstance<Equip_starDefManager>.instance.GetDataByID(m_EquipStartID);
        if (info != null)
        {
            m_equipQuality = info.m_quality;
            m_equipStart = info.m_star;
            // 判断并取得武器
            if (m_equipment.Equals(1))
            {
                // The weapon-texture event fires only when m_equipment is 1 and the new row has
                // quality 1 or more, or star 10 or more. For example, quality 0 with star 9 fires
                // nothing, while quality 0 with star 10 fires.
                if (m_equipQuality >= 1 || m_equipStart >= 10)
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WeaponChangeTexture);     //  通知人物界面，改变武器的显示
                }
            }
        }
        else
        {
            m_equipQuality = 0;
            m_equipStart = 0;
        }
        // Bind is set whether or not the star row exists.
        m_bind = bind;
    }// end SetEquipStart

    /// <summary>
    /// 分析物品的 属性 和 宝石
    /// </summary>
    /// <param name="info"></param>
    private void AnalysisItemGemAndAttribute(ProtoNetWorkMessage.item_info info)
    {
        // 解析宝石
        for (int i = 0; i < info.stones.Count; ++i)
        {
            // Stones are added as sent, without merging by hole, and their totals are summed right
            // after.
            ProtoNetWorkMessage.stone_item_info st = info.stones[i];
            m_stones.Add(new Stone_Item_Info(st.hole_id, st.type, st.stone_data_id, st.bind));
        }
        AssemblyStoneAttribute();
        // 解析基础属性
        for (int i = 0; i < info.@base.Count; ++i)
        {
            // Each id must appear only once per list, because Dictionary.Add throws on a repeated
            // key.
            m_baseAttribute.Add(info.@base[i].id, info.@base[i].value);
        }

        for (int i = 0; i < info.rand.Count; ++i)
        {
            m_randAttribute.Add(info.rand[i].id, info.rand[i].value);
        }

        // Strengthening entries are kept only for ids already in the base list, as in
        // ChangeBaseStrongAttribute, so the base list must be filled first.
        foreach (KeyValuePair<int, int> o in m_baseAttribute)
        {
            for (int i = 0; i < info.base_strong.Count; ++i)
            {
                if (info.base_strong[i].id == o.Key)
                {
                    m_baseStrongAttribute.Add(info.base_strong[i].id, info.base_strong[i].value);
                }
            }
        }
        
        // 解析洗练属性
        for (int i = 0; i < info.show_rand.Count; ++i)
        {
            // The show_rand list fills the refine dictionary.
            m_randBaptizeAttribute.Add(info.show_rand[i].id, info.show_rand[i].value);
        }

    }// end AnalysisItemGemAndAttribute


    /// <summary>
    /// 分析基础属性
    /// </summary>
    /// <param name="_itemID"></param>
    private void AnalysisItemInfo(int _itemID)
    {
        // Copies the table row into fields. If the row is missing, it logs an error and leaves
        // those fields, including m_ItemType, at their previous values.
        ItemDef data = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(_itemID);
        if (data == null)
        {
            DebugHelper.LogError((DebugTypeEnum)4, string.Format("物品配置表错误:{0}", _itemID), true);
        }
        else
        {
            // 道具类型
            m_itemInfo = data;
            m_ItemType = (ITEM_TYPE)data.m_type;
            m_detailtype = data.m_detailtype;
            m_ifuse = data.m_ifuse;
            m_name = data.m_name;
            m_equiplevel = data.m_equip_level;
            m_icon = data.m_bagicon;
            m_equipMesh = data.m_equipMesh;
            m_description = data.m_description;
            m_overlaycnt = data.m_overlaycnt;

            m_buyType = data.m_buytype;
            m_buyPrice = data.m_buyprice;
            m_sellType = data.m_selltype;
            m_sellPrice = data.m_sellprice;
            m_canSale = data.m_cansale;
            m_uselevel = data.m_uselevel;
            m_usecareer = data.m_usecareer;
            m_quality = data.m_quality;
            m_equipment = data.m_equipment;
            m_canQuickUse = data.m_canquickuse;
            m_autoDrink = data.m_drink_medicine;
            m_canShow = data.m_canShow;
            m_param1 = data.m_param1;
            m_param2 = data.m_param2;
            m_param3 = data.m_param3;
            m_param4 = data.m_param4;
            m_param5 = data.m_param5;
            m_inlayLevel = data.m_inlay_level;
        }

        //  以下只有装备类型才执行
        if (m_ItemType.Equals(ITEM_TYPE.EQUIP_ITEM))
        {
            // Equip items also need a display-attribute row. Without it the method returns before
            // the random ranges are looked up, so m_randAttDef stays null.
            EquipattributeDef att = SingleInstance.SingleInstance<EquipattributeDefManager>.instance.GetDataByID(_itemID);
            if (att == null)
            {
                DebugHelper.LogError((DebugTypeEnum)4, string.Format("物品显示属性表错误:{0}", _itemID), true);
                return;
            }

            // 随机属性表 取得随机属性的值范围
            Equip_rand_propDef randAttData = SingleInstance.SingleInstance<Equip_rand_propDefManager>.instance.GetDataByID(_itemID);
            // A missing random row is logged, but it does not stop the display attributes from
            // loading.
            if (randAttData == null)
            {
                DebugHelper.LogError((DebugTypeEnum)4, string.Format("随机属性配置表错误:{0}", _itemID), true);
            }
            else
            {
                m_randAttDef = randAttData;
            }

            // 属性的类型
            int[] types = SingleInstance.SingleInstance<Helpers>.instance.NormalDecodeToInt(att.m_type);
            // 属性的值
            string[] values = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(att.m_attribute);
            // 如果属性的类型和属性的值的数量不一致则出错
            if (types.Length != values.Length)
            {
                DebugHelper.LogError((DebugTypeEnum)4, string.Format("物品显示属性条数与值不对应:{0}", _itemID), true);
                return;
            }
            // Types and values are paired by position, so their counts must match; on a mismatch
            // nothing is added. Each type id becomes its language string, and two types with the
            // same string would make Add throw.
            for (int i = 0; i < types.Length; ++i )
            {
                m_localBaseAttribute.Add( SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(types[i]),values[i] );
            }
        }
        
    }// end AnalysisItemInfo


    /// <summary>
    /// 获得属性
    /// </summary>
    /// <param name="type">要获得的属性类型</param>
    /// <param name="dic">基础属性的词典</param>
    /// <param name="str">返回属性词典的引用</param>
    /// <param name="showColor">是否显示属性颜色</param>
    /// <returns>如果是组合属性则序列化返回 true :false</returns>
    private bool CheckAssemblyAttribute(int type, Dictionary<int, int> dic, ref string str, bool showColor)
    {
        // Handles only the three Min attack types. It looks up both halves of the pair, using 0
        // for a missing half, writes "label:min-max" into str and returns true. Any other type
        // returns false and leaves str untouched.
        if (type.Equals((int)Attribute_Type.Min_PhyAttack))
        {
            int minValue;
            int maxValue = 0;
            dic.TryGetValue((int)Attribute_Type.Min_PhyAttack, out minValue);
            dic.TryGetValue((int)Attribute_Type.Max_PhyAttack, out maxValue);
            if (showColor)
            {
                // The tier comes from the Max value and colours both numbers. For example, min 8
                // and max 25 with Max ranges "5,20;21,40" give tier 1, so both print in quality
                // colour 2.
                int level = GetRandAttLevel((int)Attribute_Type.Max_PhyAttack, maxValue);
                str = string.Format("{0}:{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType((int)Attribute_Type.Min_PhyAttack), GetRandAttColor(level ,minValue), GetRandAttColor(level, maxValue));
            }
            else
            {
                str = string.Format("{0}:{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType((int)Attribute_Type.Min_PhyAttack), minValue, maxValue);
            }
            return true;
        }
        else if (type.Equals((int)Attribute_Type.Min_MagAttack))
        {
            int minValue;
            int maxValue = 0;
            dic.TryGetValue((int)Attribute_Type.Min_MagAttack, out minValue);
            dic.TryGetValue((int)Attribute_Type.Max_MagAttack, out maxValue);
            if (showColor)
            {
                int level = GetRandAttLevel((int)Attribute_Type.Max_MagAttack, maxValue);
                str = string.Format("{0}:{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType((int)Attribute_Type.Min_MagAttack), GetRandAttColor(level, minValue), GetRandAttColor(level, maxValue));
            }
            else
            {
                str = string.Format("{0}:{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType((int)Attribute_Type.Min_MagAttack), minValue, maxValue);
            }
            return true;
        }
        else if (type.Equals((int)Attribute_Type.Min_TasAttack))
        {
            int minValue;
            int maxValue = 0;
            dic.TryGetValue((int)Attribute_Type.Min_TasAttack, out minValue);
            dic.TryGetValue((int)Attribute_Type.Max_TasAttack, out maxValue);
            if (showColor)
            {
                int level = GetRandAttLevel((int)Attribute_Type.Max_TasAttack, maxValue);
                str = string.Format("{0}:{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType((int)Attribute_Type.Min_TasAttack), GetRandAttColor(level, minValue), GetRandAttColor(level, maxValue));

            }
            else
            {
                str = string.Format("{0}:{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType((int)Attribute_Type.Min_TasAttack), minValue, maxValue);

            }
            return true;
        }
        return false;
    }// end CheckAssemblyAttribute

    /// <summary>
    /// 根据洗练属性等级获取显示颜色
    /// </summary>
    /// <param name="level"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    private string GetRandAttColor(int level, int value)
    {
        // Tier -1 logs an error and uses quality 1, tiers 0 to 4 use tier plus one (quality 1 to
        // 5), and any higher tier falls back to quality 1.
        switch (level)
        {
            case -1:
                DebugHelper.LogError((DebugTypeEnum)1, " 随机属性错误  : -1", true);
                return SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(value.ToString(), 1);
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
                return SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(value.ToString(), level + 1);
            default:
                return SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(value.ToString(), 1);
        }
    }// end GetRandAttColor
    /// <summary>
    /// 获得洗练随机属性的范围
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetRandAttValue(int type)
    {
        // Returns the random row's range string for an attribute type. Types with no column, such
        // as DefenOverLook, return an empty string, which GetRandAttLevel turns into -1. Callers
        // must check m_randAttDef for null first.
        switch ((Attribute_Type)type)
        {
            case Attribute_Type.Max_HP:
                return m_randAttDef.m_hp;
            case Attribute_Type.Min_PhyAttack:
                return m_randAttDef.m_phy_attack_bottom;
            case Attribute_Type.Max_PhyAttack:
                return m_randAttDef.m_phy_attack_top;
            case Attribute_Type.Min_MagAttack:
                return m_randAttDef.m_magic_attack_bottom;
            case Attribute_Type.Max_MagAttack:
                return m_randAttDef.m_magic_attack_top;
            case Attribute_Type.Min_TasAttack:
                return m_randAttDef.m_dow_attack_bottom;
            case Attribute_Type.Max_TasAttack:
                return m_randAttDef.m_dow_attack_top;
            case Attribute_Type.Mag_Defen:
                return m_randAttDef.m_magic_defence;
            case Attribute_Type.Phy_Defen:
                return m_randAttDef.m_phy_defence;
            case Attribute_Type.Refelect:
                return m_randAttDef.m_rebound_damage;
            case Attribute_Type.CriticalHit:
                return m_randAttDef.m_crit_damage;
            case Attribute_Type.CRI:
                return m_randAttDef.m_crit;
            case Attribute_Type.Hit_Rate:
                return m_randAttDef.m_hit;
            case Attribute_Type.Lose_Rata:
                return m_randAttDef.m_miss;
            case Attribute_Type.Resist:
                return m_randAttDef.m_crit_dodge;
            case Attribute_Type.Tenacity:
                return m_randAttDef.m_cancel_damage;
            case Attribute_Type.Attack_Speed:
                return m_randAttDef.m_aspeed;
            case Attribute_Type.MoveSpeed:
                return m_randAttDef.m_speed;
            case Attribute_Type.SuckBlood:
                return m_randAttDef.m_suck_blood;
           
        }
        return string.Empty;

    }// end GetRandAttValue
    /// <summary>
    /// 根据属性值和类型判断出等级。
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    private int GetRandAttLevel(int type, int value)
    {
        // Returns the 0-based index of the first ';'-separated "min,max" range that contains
        // value, both ends inclusive. It returns -1 when there is no table row, no range string or
        // no match.
        if (m_randAttDef == null)
        {
            return -1;
        }
        string tempstr = GetRandAttValue(type);
        if (string.IsNullOrEmpty(tempstr))
        {
            return -1;
        }
        string[] tempList = tempstr.Split(';');
        for (int i = 0, max = tempList.Length; i < max; ++i)
        {
            //tempstr为: “5,20;11,30;31,40;41,50;51,70”
            string range = tempList[i];
            //判断属性值是否在这个等级的范围之内
            string[] rangeValue = range.Split(',');
            int minLevel = 0;//最小值
            // Split always yields at least one element, so index 0 exists. An unparsable bound
            // logs an error and skips only that range.
            if (!int.TryParse(rangeValue[0], out minLevel))
            {
                DebugHelper.LogError((DebugTypeEnum)1, " 随机属性最小值有错误 :" + range, true);
                continue;
            }
            int maxLevel = 0;//最大值
            if (rangeValue.Length < 2 || !int.TryParse(rangeValue[1], out maxLevel))
            {
                DebugHelper.LogError((DebugTypeEnum)1, " 随机属性最大值有错误 :" + range, true);
                continue;
            }
            // The first match wins: with "5,20;11,30", a value of 15 returns 0 even though 15 is
            // also in the second range.
            if (minLevel <= value && maxLevel >= value)
            {
                //在范围内
                return i;
            }
        }
        return -1;
        
    }// end GetRandAttLevel


    /// <summary>
    /// 组合勋章属性
    /// </summary>
    /// <param name="itemID"></param>
    private void AssemblyMedalAttribute(int itemID)
    {
        // Rebuilds base and random attributes from the medal row. Each non-zero group increments
        // count; the first two groups go to base and the rest to random. For example, HP, physical
        // attack and magic defence put HP and the physical pair in base and magic defence in
        // random.
        m_baseAttribute.Clear();
        m_randAttribute.Clear();
        int count = 0;
        MedalDef tmp = SingleInstance.SingleInstance<MedalDefManager>.instance.GetDataByID(itemID);
        // When the medal row is missing, both dictionaries stay empty.
        if (tmp != null)
        {
            if (tmp.m_hp != 0)
            {
                count++;
                if (count <= 2)
                {
                    m_baseAttribute.Add((int)Attribute_Type.Max_HP, tmp.m_hp);
                }
                else
                {
                    m_randAttribute.Add((int)Attribute_Type.Max_HP, tmp.m_hp);
                }
            }

            if (tmp.m_atk_min != 0)
            {
                count++;
                if (count <= 2)
                {
                    m_baseAttribute.Add((int)Attribute_Type.Min_PhyAttack, tmp.m_atk_min);
                }
                else
                {
                    m_randAttribute.Add((int)Attribute_Type.Min_PhyAttack, tmp.m_atk_min);
                }
                // The Max half reuses the count of its Min half, so a pair always lands in one
                // dictionary. A Max value is ignored when its Min is 0.
                if (tmp.m_atk_max != 0)
                {
                    if (count <= 2)
                    {
                        m_baseAttribute.Add((int)Attribute_Type.Max_PhyAttack, tmp.m_atk_max);
                    }
                    else
                    {
                        m_randAttribute.Add((int)Attribute_Type.Max_PhyAttack, tmp.m_atk_max);
                    }
                }
            }
            if (tmp.m_magic_atk_min != 0)
            {
                count++;
                if (count <= 2)
                {
                    m_baseAttribute.Add((int)Attribute_Type.Min_MagAttack, tmp.m_magic_atk_min);
                }
                else
                {
                    m_randAttribute.Add((int)Attribute_Type.Min_MagAttack, tmp.m_magic_atk_min);
                }
                if (tmp.m_magic_atk_max != 0)
                {
                    if (count <= 2)
                    {
                        m_baseAttribute.Add((int)Attribute_Type.Max_MagAttack, tmp.m_magic_atk_max);
                    }
                    else
                    {
                        m_randAttribute.Add((int)Attribute_Type.Max_MagAttack, tmp.m_magic_atk_max);
                    }
                }
            }

            if (tmp.m_dow_atk_min != 0)
            {
                count++;
                if (count <= 2)
                {
                    m_baseAttribute.Add((int)Attribute_Type.Min_TasAttack, tmp.m_dow_atk_min);
                }
                else
                {
                    m_randAttribute.Add((int)Attribute_Type.Min_TasAttack, tmp.m_dow_atk_min);
                }
                if (tmp.m_dow_atk_max != 0)
                {
                    if (count <= 2)
                    {
                        m_baseAttribute.Add((int)Attribute_Type.Max_TasAttack, tmp.m_dow_atk_max);
                    }
                    else
                    {
                        m_randAttribute.Add((int)Attribute_Type.Max_TasAttack, tmp.m_dow_atk_max);
                    }
                }
            }
           
            if (tmp.m_def != 0)
            {
                count++;
                if (count <= 2)
                {
                    m_baseAttribute.Add((int)Attribute_Type.Phy_Defen, tmp.m_def);
                }
                else
                {
                    m_randAttribute.Add((int)Attribute_Type.Phy_Defen, tmp.m_def);
                }
            }
            if (tmp.m_magic_def != 0)
            {
                count++;
                if (count <= 2)
                {
                    m_baseAttribute.Add((int)Attribute_Type.Mag_Defen, tmp.m_magic_def);
                }
                else
                {
                    m_randAttribute.Add((int)Attribute_Type.Mag_Defen, tmp.m_magic_def);
                }
            }
            if (tmp.m_ren_xin != 0)
            {
                count++;
                if (count <= 2)
                {
                    m_baseAttribute.Add((int)Attribute_Type.Tenacity, tmp.m_ren_xin);
                }
                else
                {
                    m_randAttribute.Add((int)Attribute_Type.Tenacity, tmp.m_ren_xin);
                }
            }
            if (tmp.m_crit_damage != 0)
            {
                count++;
                if (count <= 2)
                {
                    m_baseAttribute.Add((int)Attribute_Type.CriticalHit, tmp.m_crit_damage);
                }
                else
                {
                    m_randAttribute.Add((int)Attribute_Type.CriticalHit, tmp.m_crit_damage);
                }
            }
        }
    }// end AssemblyMedalAttribute

    /// <summary>
    /// 组合宝石属性
    /// </summary>
    private void AssemblyStoneAttribute()
    {
        // Sums the attributes of every filled hole into m_baseStoneAttribute, starting from empty.
        // A data id of 0, as RecastItemStone sets, and ids with no StoneDef row add nothing; two
        // stones giving 50 HP each yield a Max_HP of 100.
        m_baseStoneAttribute.Clear();
        for (int i = 0; i < m_stones.Count; ++i)
        {
            int stoneData = m_stones[i].strone_data_id;
            if (stoneData != 0)
            {
                StoneDef tmp = SingleInstance.SingleInstance<StoneDefManager>.instance.GetDataByID(stoneData);
                if (tmp != null)
                {
                    if (tmp != null)
                    {
                        // Each non-zero column adds to its key, creating the key on first use, so
                        // values from several stones accumulate.
                        if (tmp.m_hp != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Max_HP))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Max_HP] = m_baseStoneAttribute[(int)Attribute_Type.Max_HP] + tmp.m_hp;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Max_HP, tmp.m_hp);
                            }
                        }

                        if (tmp.m_atk_min != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Min_PhyAttack))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Min_PhyAttack] = m_baseStoneAttribute[(int)Attribute_Type.Min_PhyAttack] + tmp.m_atk_min;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Min_PhyAttack, tmp.m_atk_min);
                            }
                        }
                        if (tmp.m_atk_max != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Max_PhyAttack))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Max_PhyAttack] = m_baseStoneAttribute[(int)Attribute_Type.Max_PhyAttack] + tmp.m_atk_max;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Max_PhyAttack, tmp.m_atk_max);
                            }
                        }
                        if (tmp.m_magic_min != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Min_MagAttack))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Min_MagAttack] = m_baseStoneAttribute[(int)Attribute_Type.Min_MagAttack] + tmp.m_magic_min;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Min_MagAttack, tmp.m_magic_min);
                            }
                        }
                        if (tmp.m_magic_max != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Max_MagAttack))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Max_MagAttack] = m_baseStoneAttribute[(int)Attribute_Type.Max_MagAttack] + tmp.m_magic_max;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Max_MagAttack, tmp.m_magic_max);
                            }
                        }
                        if (tmp.m_dow_min != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Min_TasAttack))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Min_TasAttack] = m_baseStoneAttribute[(int)Attribute_Type.Min_TasAttack] + tmp.m_dow_min;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Min_TasAttack, tmp.m_dow_min);
                            }
                        }
                        if (tmp.m_dow_max != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Max_TasAttack))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Max_TasAttack] = m_baseStoneAttribute[(int)Attribute_Type.Max_TasAttack] + tmp.m_dow_max;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Max_TasAttack, tmp.m_dow_max);
                            }
                        }
                        if (tmp.m_def != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Phy_Defen))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Phy_Defen] = m_baseStoneAttribute[(int)Attribute_Type.Phy_Defen] + tmp.m_def;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Phy_Defen, tmp.m_def);
                            }
                        }
                        if (tmp.m_magic_def != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Mag_Defen))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Mag_Defen] = m_baseStoneAttribute[(int)Attribute_Type.Mag_Defen] + tmp.m_magic_def;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Mag_Defen, tmp.m_magic_def);
                            }
                        }
                        if (tmp.m_hit != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Hit_Rate))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Hit_Rate] = m_baseStoneAttribute[(int)Attribute_Type.Hit_Rate] + tmp.m_hit;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Hit_Rate, tmp.m_hit);
                            }
                        }
                        if (tmp.m_miss != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Lose_Rata))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Lose_Rata] = m_baseStoneAttribute[(int)Attribute_Type.Lose_Rata] + tmp.m_miss;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Lose_Rata, tmp.m_miss);
                            }
                        }
                        if (tmp.m_crit != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.CRI))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.CRI] = m_baseStoneAttribute[(int)Attribute_Type.CRI] + tmp.m_crit;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.CRI, tmp.m_crit);
                            }
                        }
                        if (tmp.m_crit_dodge != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.Resist))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.Resist] = m_baseStoneAttribute[(int)Attribute_Type.Resist] + tmp.m_crit_dodge;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.Resist, tmp.m_crit_dodge);
                            }
                        }
                        // The m_exp column feeds the SuckBlood key.
                        if (tmp.m_exp != 0)
                        {
                            if (m_baseStoneAttribute.ContainsKey((int)Attribute_Type.SuckBlood))
                            {
                                m_baseStoneAttribute[(int)Attribute_Type.SuckBlood] = m_baseStoneAttribute[(int)Attribute_Type.SuckBlood] + tmp.m_exp;
                            }
                            else
                            {
                                m_baseStoneAttribute.Add((int)Attribute_Type.SuckBlood, tmp.m_exp);
                            }
                        }
                    }
                }
            }
        }
    }// end AssemblyStoneAttribute
    /// <summary>
    /// 组合装备升星的属性
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="_list"></param>
    private void AssemblyEquipStartAttribute(long itemID,ref Dictionary<int, int> _list)
    {
        // Clears the target dictionary and fills it from a single star row, adding only non-zero
        // columns. A missing row leaves it empty.
        _list.Clear();
        Equip_starDef tmp = SingleInstance.SingleInstance<Equip_starDefManager>.instance.GetDataByID(itemID);
        if (tmp != null)
        {
            if (tmp != null)
            {
                if (tmp.m_hp != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Max_HP))
                    {
                        _list[(int)Attribute_Type.Max_HP] = _list[(int)Attribute_Type.Max_HP] + tmp.m_hp;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Max_HP, tmp.m_hp);
                    }
                }
                if (tmp.m_atk_min != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Min_PhyAttack))
                    {
                        _list[(int)Attribute_Type.Min_PhyAttack] = _list[(int)Attribute_Type.Min_PhyAttack] + tmp.m_atk_min;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Min_PhyAttack, tmp.m_atk_min);
                    }
                }
                if (tmp.m_atk_max != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Max_PhyAttack))
                    {
                        _list[(int)Attribute_Type.Max_PhyAttack] = _list[(int)Attribute_Type.Max_PhyAttack] + tmp.m_atk_max;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Max_PhyAttack, tmp.m_atk_max);
                    }
                }
                if (tmp.m_magic_min != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Min_MagAttack))
                    {
                        _list[(int)Attribute_Type.Min_MagAttack] = _list[(int)Attribute_Type.Min_MagAttack] + tmp.m_magic_min;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Min_MagAttack, tmp.m_magic_min);
                    }
                }
                if (tmp.m_magic_max != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Max_MagAttack))
                    {
                        _list[(int)Attribute_Type.Max_MagAttack] = _list[(int)Attribute_Type.Max_MagAttack] + tmp.m_magic_max;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Max_MagAttack, tmp.m_magic_max);
                    }
                }
                if (tmp.m_dow_min != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Min_TasAttack))
                    {
                        _list[(int)Attribute_Type.Min_TasAttack] = _list[(int)Attribute_Type.Min_TasAttack] + tmp.m_dow_min;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Min_TasAttack, tmp.m_dow_min);
                    }
                }
                if (tmp.m_dow_max != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Max_TasAttack))
                    {
                        _list[(int)Attribute_Type.Max_TasAttack] = _list[(int)Attribute_Type.Max_TasAttack] + tmp.m_dow_max;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Max_TasAttack, tmp.m_dow_max);
                    }
                }
                if (tmp.m_def != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Phy_Defen))
                    {
                        _list[(int)Attribute_Type.Phy_Defen] = _list[(int)Attribute_Type.Phy_Defen] + tmp.m_def;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Phy_Defen, tmp.m_def);
                    }
                }
                if (tmp.m_magic_def != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Mag_Defen))
                    {
                        _list[(int)Attribute_Type.Mag_Defen] = _list[(int)Attribute_Type.Mag_Defen] + tmp.m_magic_def;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Mag_Defen, tmp.m_magic_def);
                    }
                }
                if (tmp.m_hit != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Hit_Rate))
                    {
                        _list[(int)Attribute_Type.Hit_Rate] = _list[(int)Attribute_Type.Hit_Rate] + tmp.m_hit;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Hit_Rate, tmp.m_hit);
                    }
                }
                if (tmp.m_miss != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Lose_Rata))
                    {
                        _list[(int)Attribute_Type.Lose_Rata] = _list[(int)Attribute_Type.Lose_Rata] + tmp.m_miss;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Lose_Rata, tmp.m_miss);
                    }
                }
                if (tmp.m_crit != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.CRI))
                    {
                        _list[(int)Attribute_Type.CRI] = _list[(int)Attribute_Type.CRI] + tmp.m_crit;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.CRI, tmp.m_crit);
                    }
                }
                if (tmp.m_crit_dodge != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Resist))
                    {
                        _list[(int)Attribute_Type.Resist] = _list[(int)Attribute_Type.Resist] + tmp.m_crit_dodge;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Resist, tmp.m_crit_dodge);
                    }
                }
                // The m_ren_xin column maps to Tenacity.
                if (tmp.m_ren_xin != 0)
                {
                    if (_list.ContainsKey((int)Attribute_Type.Tenacity))
                    {
                        _list[(int)Attribute_Type.Tenacity] = _list[(int)Attribute_Type.Tenacity] + tmp.m_ren_xin;
                    }
                    else
                    {
                        _list.Add((int)Attribute_Type.Tenacity, tmp.m_ren_xin);
                    }
                }
            }
        }
    }// end AssemblyEquipStartAttribute
    /// <summary>
    /// 道具的战斗力公式
    /// </summary>
    /// <returns></returns>
    public int GetFightValue()
    {
        // The score is Max_HP × 1.0 / career HP divisor × 2, plus physical Min+Max, plus magic
        // Min+Max × 1.1, plus Tas attack Min+Max × 1.2, plus both defences × 3 / career defence
        // divisor. Half the sum of ten secondary stats and DefenOverLook × 3 are added last, and
        // the total is truncated to int.
        float fightValue = 0;

        // Example for career 1: Max_HP 90 gives 90 / 0.9 × 2 = 200. Physical attack 10–20 adds 30,
        // and defences 15+15 add 30 × 3 / 1.5 = 60, for a total of 290.
        fightValue += GetAttributeValue(Attribute_Type.Max_HP) * 1.0f / s_careerFightValueLeftMultiplying[SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_career - 1] * 2;
        fightValue += GetAttributeValue(Attribute_Type.Max_PhyAttack) + GetAttributeValue(Attribute_Type.Min_PhyAttack);
        fightValue += (GetAttributeValue(Attribute_Type.Max_MagAttack) + GetAttributeValue(Attribute_Type.Min_MagAttack)) * 1.1f;
        fightValue += (GetAttributeValue(Attribute_Type.Max_TasAttack) + GetAttributeValue(Attribute_Type.Min_TasAttack)) * 1.2f;
        fightValue += (GetAttributeValue(Attribute_Type.Mag_Defen) + GetAttributeValue(Attribute_Type.Phy_Defen)) * 3f / s_careerFightValueDefMultiplying[SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_career - 1];

        float valueTemp = 0;
        valueTemp += GetAttributeValue(Attribute_Type.Hit_Rate);
        valueTemp += GetAttributeValue(Attribute_Type.Lose_Rata);
        valueTemp += GetAttributeValue(Attribute_Type.CRI);
        valueTemp += GetAttributeValue(Attribute_Type.Resist);
        valueTemp += GetAttributeValue(Attribute_Type.Tenacity);
        valueTemp += GetAttributeValue(Attribute_Type.CriticalHit);
        valueTemp += GetAttributeValue(Attribute_Type.SuckBlood);
        valueTemp += GetAttributeValue(Attribute_Type.Refelect);
        valueTemp += GetAttributeValue(Attribute_Type.Attack_Speed);
        valueTemp += GetAttributeValue(Attribute_Type.MoveSpeed);
        // The ten secondary stats are added together first and halved once, so Hit_Rate 10 and CRI
        // 6 add 8.
        fightValue += valueTemp / 2f;

        fightValue += GetAttributeValue(Attribute_Type.DefenOverLook) * 3;
        
        // The cast truncates toward zero, so 290.9 becomes 290.
        return (int)fightValue;
    }
    /// <summary>
    /// Sums one attribute over the base, random, strengthening and gem dictionaries; star and
    /// refine attributes are not counted. A type absent from all four gives 0.
    /// </summary>
    private int GetAttributeValue(Attribute_Type type)
    {
        int tmpValue = 0;
        int value = 0;
        if (m_baseAttribute.TryGetValue((int)type, out value))
        {
            tmpValue += value;
        }
        if (m_randAttribute.TryGetValue((int)type, out value))
        {
            tmpValue += value;
        }
        if (m_baseStrongAttribute.TryGetValue((int)type, out value))
        {
            tmpValue += value;
        }
        if (m_baseStoneAttribute.TryGetValue((int)type, out value))
        {
            tmpValue += value;
        }
        return tmpValue;
    }
}
