/*
 * Gathers shared client helpers in one singleton. They include text and sprite-name lookups keyed
 * by quality, stone, attribute, career and auction codes, and decoders for semicolon/comma config
 * strings. There is also angle and direction math, hashing, URL encoding, bag-space checks, and UI
 * and network shortcuts such as viewing a player or opening a private chat. The constructor reads
 * global config row 1 once to fill the PK interval table, the contact ID list and the grid-opening
 * gold and level lists. Most text lookups end in LanguageManager.instance.GetValueById, through
 * GetLanguageString or Language. Instance state links some calls: SeePlayer stores SeeType before
 * sending a look request, and SetPanelBeforeSee later reads it to pick the panel to return to.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

	/// <summary>
	/// Records which panel a player view was opened from; SetPanelBeforeSee maps each non-None
	/// value to a panel pushed behind UIPlayerInfo.
	/// </summary>
	public enum BeforeSee_Type
	{
		None = 0,
		RankList_See,
		Chat_See,
		Social_See,
		Guild_See,
	}

/// <summary>
/// Holds both instance state, reached through the inherited singleton instance, and static helpers
/// that read game data through playerData, globalVariable and other manager singletons.
/// </summary>
public class Helpers : SingleInstance.SingleInstance<Helpers>
{
    public bool IsChangeWeapon = false;
    /// <summary>
    /// Tolerance used by EqualDouble and GreaterThan; differences below it count as equal.
    /// </summary>
    const double DOUBLE_DELTA = 0.000001; //2个浮点数的差
    public static int MAX_PACKAGE = 100;
    /// <summary>
    /// Seconds in a day, an hour and a minute.
    /// </summary>
    public const long PerDayTime = 86400;
    public const long PerHourTime = 3600;
    public const long PerMinute = 60;
	public bool IsOpenBookShop = false;
	public bool IsCurrentShop =false;
	public bool IsOpenBagShop = false;
	private List<int> m_openBagGold;
	private List<int> m_openBagLv;
	public bool IsKeepShopScroll =false;
	public int KeepShopIndex = 0;

	public int LinesMax;
	public int CurrentLines; //当前线路
	public int NextLines;//下一线路
	public int EnemyLines;//归属线路
	public Dictionary<int,int> m_lineStates;
	public int UnlockPackageGlod = 10000;
    public int NpcMapID = 0;
    
    public PackageLeftMenu CURRENT_PACKAGELEFT;
    public int taskUUid;
    public Vector3 taskEndPos = Vector3.zero;
    public int curServerLvLimit;


	public List<int> openBagGold
	{
		get{ return m_openBagGold; }
	}
	public List<int> openBagLv
	{
		get{ return m_openBagLv; }
	}
    public bool RecostPanel = false;
    public int CurRecostLockMax = 0; //洗炼上限
    public int CurRecostLockNum = 0; //已经锁定的数量
    public int CurrentLockMax = 0; //当前洗炼上限
    public int CurrentLockNum = 0; //已经锁定的数量
    /// <summary>
    /// Backing list reused by equipNum on every read.
    /// </summary>
    List<long> m_equipNum = new List<long>();
    /// <summary>
    /// Rebuilds the shared list on each read from the equipped slots, skipping empty slots and
    /// slots without an item. Because the same list object is returned every time, a caller holding
    /// an earlier result sees it cleared and refilled on the next read.
    /// </summary>
    public List<long> equipNum
    {
        get
        {
            m_equipNum.Clear();
            EquipMent[] arrayEquip = Helpers.playerData.m_equips.m_equips;
            for (int i = 0; i < arrayEquip.Length;i++ )
            {
                if (arrayEquip[i] == null || arrayEquip[i].m_Item == null)
                {
                    continue;
                }
                m_equipNum.Add(arrayEquip[i].m_Item.ID);
            }
            return m_equipNum;
        }
    }

    public int ExpScrollUseCount = 0;
	BeforeSee_Type m_seeType = BeforeSee_Type.None;
	public BeforeSee_Type SeeType
	{
		get { return m_seeType; }
		set { m_seeType = value; }
	}
	public int GemInlayCurrentCoin = 0;
    public Item GemInlayCurrentEquip = null;

    private bool isSee = false;
    public bool See
    {
        get { return isSee; }
        set { isSee = value; }
    }
    public bool IsBeginFight = false;

    #region constract
    public List<CoolLocal> coolLocal = new List<CoolLocal>();
    public List<int> ActivityList = new List<int>();
    public Dictionary<int, Vector3> SelectWay = new Dictionary<int, Vector3>();
    public List<int[]> PkValueInterval = new List<int[]>();
    /// <summary>
    /// Reads global config row 1 once, when the singleton is built, so later changes to that row
    /// are not picked up. If the row is absent, PkValueInterval stays empty and the contact, gold
    /// and level lists stay null.
    /// </summary>
    public Helpers()
    {
        GlobalVariableDef globalDef = GlobalVariableDefManager.instance.GetDataByID(1);
        if (globalDef != null)
        {
            // m_pk holds ';'-separated groups of ','-separated integers; for example "0,10;11,50"
            // becomes two arrays, {0,10} and {11,50}.
            string[] pkIntervals = NormalDecode(globalDef.m_pk);
            foreach (string interval in pkIntervals)
            {
                string[] values = interval.Split(',');
                int[] aPKValueInterval = new int[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    // TryParse writes 0 on failure, so a non-numeric field becomes 0 instead of
                    // stopping construction.
                    int.TryParse(values[i], out aPKValueInterval[i]);
                }
                this.PkValueInterval.Add(aPKValueInterval);
            }               
        }

        if (globalDef != null)
        {
            m_QQWeChatID = new List<string>();
            string[] parts = globalDef.m_wx_qq_number.Split(',');
            for (int i = 0; i < parts.Length;i++ )
            {
                m_QQWeChatID.Add(parts[i]);
            }

			m_openBagGold = new List<int>();
			// Unlike the PK table, these lists use int.Parse, so an empty or non-numeric entry
			// (such as one left by a trailing ';') throws during construction.
			parts = globalDef.m_openGridGold.Split(';');
			for(int i = 0 ; i < parts.Length ; ++ i)
			{
				m_openBagGold.Add(int.Parse(parts[i]));
			}

			m_openBagLv = new List<int>();
			parts = globalDef.m_openGridlevel.Split(';');
			for(int i = 0 ; i < parts.Length ; ++ i)
			{
				m_openBagLv.Add(int.Parse(parts[i]));
			}

        }
    }
    #endregion
    /// <summary>
    /// Filled from the ','-separated m_wx_qq_number field; entries are kept as strings without
    /// validation.
    /// </summary>
    private List<string> m_QQWeChatID;
    public List<string> QQWeChatID
    {
        get { return m_QQWeChatID; }
    }
    public MainCharacterPkPattern MainPkModel
    {
        get;
        set;
    }

    private bool oneface = false;
    public bool OneFaceLoading
    {
        get { return oneface; }
        set { oneface = value; }
    }
    private bool skillPush = false;
    public bool SkillPush
    {
        get { return skillPush; }
        set { skillPush = value; }
    }
    public int batteryValue = 0;
    public bool IsRunDead = false;
    public bool IsApptionDead = false;
    public bool SandState = false;

    /// <summary>
    /// Thin wrapper over the language table; the instance methods below build their text through
    /// it.
    /// </summary>
    public string GetLanguageString(int _LanguageID)
    {
		string _strLanguage = string.Empty ;
		_strLanguage = LanguageManager.instance.GetValueById(_LanguageID);
		return _strLanguage;
    }
    /// <summary>
    /// Wraps the text in an NGUI color tag of the form [RRGGBB]text[-]; quality 7 and every
    /// unlisted quality share the same tag.
    /// </summary>
    public string GetStringByQuality(string _str, int _quality)
    {
        string _str1 = string.Empty;
        switch (_quality)
        {
            case 1:
                _str1 = string.Format("{0}{1}{2}", "[E2E2E2]", _str, "[-]");
                break;
            case 2:
                _str1 = string.Format("{0}{1}{2}", "[09E127]", _str, "[-]");
                break;
            case 3:
                _str1 = string.Format("{0}{1}{2}", "[0F89E8]", _str, "[-]");
                break;
            case 4:
                _str1 = string.Format("{0}{1}{2}", "[B845E3]", _str, "[-]");
                break;
            case 5:
                _str1 = string.Format("{0}{1}{2}", "[E8DB0F]", _str, "[-]");
                break;
			case 6:
				_str1 = string.Format("{0}{1}{2}", "[FFA500]", _str, "[-]");
				break;
			case 7:
				_str1 = string.Format("{0}{1}{2}", "[DC143C]", _str, "[-]");
				break;
            default:
				_str1 = string.Format("{0}{1}{2}", "[DC143C]", _str, "[-]");
                break;
        }
        return _str1;
    }
    /// <summary>
    /// Returns a localized quality label for 1 to 5; every other value, including 6 and 7, falls to
    /// the default language entry.
    /// </summary>
    public string GetStringByQuality(int _quality)
    {
        string _str = string.Empty;
        switch (_quality)
        {
            case 1:
                _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950149);
                break;
            case 2:
                _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950150);
                break;
            case 3:
                _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950151);
                break;
            case 4:
                _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950152);
                break;
            case 5:
                _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950153);
                break;
            default:
                _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950154);
                break;
        }
        return _str;
    }
    /// <summary>
    /// Maps quality 1 to 7 to sprite names; any other value gets a separate default sprite.
    /// </summary>
    public string GetQualityIconName(int _quality)
    {
        string _str = string.Empty;
        switch (_quality)
        {
            case 1:
                _str = "icon_fx_pinzhi_bai";
                break;
            case 2:
                _str = "icon_fx_pinzhi_lv";
                break;
            case 3:
                _str = "icon_fx_pinzhi_lan";
                break;
            case 4:
                _str = "icon_fx_pinzhi_zi";
                break;
            case 5:
                _str = "icon_fx_pinzhi_jin";
                break;
			case 6:
				_str = "icon_fx_pinzhi_cheng";
				break;
			case 7:
				_str = "icon_fx_pinzhi_hong";
				break;
            default:
                _str = "1bg_xuanzhongtexiao_9";
                break;
        }
        return _str;
    }
    /// <summary>
    /// Returns the frame sprite for a stone type; an enum value without a case returns an empty
    /// string.
    /// </summary>
    public string GetStoneBackNameByType(Item_Stone_Type _type)
    {
        string _str = string.Empty;
        switch (_type)
        {
            case Item_Stone_Type.NONE:
                _str = "fra_weijiesuokuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_HP:
                _str = "fra_shengmingkuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Atk:
                _str = "fra_wugongkuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Magic_Atk:
                _str = "fra_fagongkuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Crit:
                _str = "fra_baojikuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Crit_Dodge:
                _str = "fra_renxingkuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Def:
                _str = "fra_wufangkuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Dow_Atk:
                _str = "fra_daogongkuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Exp:
                _str = "fra_jingyankuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Hit:
                _str = "fra_mingzhongkuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Magic_Def:
                _str = "fra_fafangkuang";
                break;
            case Item_Stone_Type.Item_Stone_Type_Miss:
                _str = "fra_shanbikuang";
                break;
        }
        return _str;
    }
    /// <summary>
    /// isTypeName chooses between two sets of language entries for the same stone type. NONE yields
    /// the literal "error", and unlisted values yield an empty string.
    /// </summary>
    public string GetStoneTypeName(Item_Stone_Type _type, bool isTypeName)
    {
        string _str = string.Empty;
        switch (_type)
        {
            case Item_Stone_Type.NONE:
                _str = "error";
                break;
            case Item_Stone_Type.Item_Stone_Type_HP:
                if (isTypeName)
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(30000);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404015);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Atk:
                if (isTypeName)
                {
                    _str = GetLanguageString(950002);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404021);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Magic_Atk:
                if (isTypeName)
                {
                    _str = GetLanguageString(950003);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404014);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Dow_Atk:
                if (isTypeName)
                {
                    _str = GetLanguageString(950004);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404012);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Crit:
                if (isTypeName)
                {
                    _str = _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(30009);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404020);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Crit_Dodge:
                if (isTypeName)
                {
                    _str = _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(30010);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404022);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Def:
                if (isTypeName)
                {
                    _str = GetLanguageString(950007);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404013);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Exp:
                if (isTypeName)
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(27023);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404018);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Hit:
                if (isTypeName)
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(30007);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404017);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Magic_Def:
                if (isTypeName)
                {
                    _str = GetLanguageString(950010);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404016);
                }
                break;
            case Item_Stone_Type.Item_Stone_Type_Miss:
                if (isTypeName)
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(30008);
                }
                else
                {
                    _str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(404019);
                }
                break;
        }
        return _str;
    }
    /// <summary>
    /// Some IDs here are also used by GetAttributeStringByType, so a stone type and its matching
    /// attribute code show the same label.
    /// </summary>
    public string GetStoneAttributeByType(Item_Stone_Type _type)
    {
        string _str = string.Empty;
        switch (_type)
        {
            case Item_Stone_Type.NONE:
                _str = GetLanguageString(950012);
                break;
            case Item_Stone_Type.Item_Stone_Type_HP:
                _str = GetLanguageString(50001);
                break;
            case Item_Stone_Type.Item_Stone_Type_Atk:
                _str = GetLanguageString(30001);
                break;
            case Item_Stone_Type.Item_Stone_Type_Magic_Atk:
                _str = GetLanguageString(30002);
                break;
            case Item_Stone_Type.Item_Stone_Type_Crit:
                _str = GetLanguageString(30009);
                break;
            case Item_Stone_Type.Item_Stone_Type_Crit_Dodge:
                _str = GetLanguageString(30010);
                break;
            case Item_Stone_Type.Item_Stone_Type_Def:
                _str = GetLanguageString(30003);
                break;
            case Item_Stone_Type.Item_Stone_Type_Dow_Atk:
                _str = GetLanguageString(30005);
                break;
            case Item_Stone_Type.Item_Stone_Type_Exp:
                _str = GetLanguageString(50003);
                break;
            case Item_Stone_Type.Item_Stone_Type_Hit:
                _str = GetLanguageString(30007);
                break;
            case Item_Stone_Type.Item_Stone_Type_Magic_Def:
                _str = GetLanguageString(30004);
                break;
            case Item_Stone_Type.Item_Stone_Type_Miss:
                _str = GetLanguageString(30008);
                break;
        }
        return _str;
    }
    /// <summary>
    /// Min/max attribute pairs (6/7, 8/9, 10/11) map to one label each. Code 4 and any unlisted
    /// code return an empty string.
    /// </summary>
    public string GetAttributeStringByType(int type)
    {
        string _str = string.Empty;
        switch (type)
        {
			// 生命值
			case 2:
                _str = GetLanguageString(50001);
				break;
			// 蓝魂值
			case 3:
				_str = GetLanguageString(50002);
				break;
			// 物攻最小值
			case 6:
				_str = GetLanguageString(30001);
				break;
			// 物攻最大值
			case 7:
				_str = GetLanguageString(30001);
				break;
			// 法攻最小值
			case 8:
				_str = GetLanguageString(30002);
				break;
			// 法攻最大值
			case 9:
				_str = GetLanguageString(30002);
				break;
			//// 道攻最小值
			case 10:
				_str = GetLanguageString(30005);
				break;
			//// 道攻最大值
			case 11:
				_str = GetLanguageString(30005);
				break;
			//// 物防
			case 12:
				_str = GetLanguageString(30003);
				break;
			//// 法防
			case 13:
				_str = GetLanguageString(30004);
				break;
			//// 命中
			case 14:
				_str = GetLanguageString(30007);
				break;
			//格挡比率
			case 16:
				_str = GetLanguageString(30011);
				break;
			//// 闪避
			case 15:
				_str = GetLanguageString(30008);
				break;
			//// 移动速度
			case 4:
				break;
			//// 暴击
			case 26:
				_str = GetLanguageString(30009);
				break;
			//// 暴击伤害
			case 27:
				_str = GetLanguageString(50007);
				break;
			//// 破甲伤害
			case 20:
				_str = GetLanguageString(50004);
				break;
			//// 攻击速度
			case 29:
				_str = GetLanguageString(30012);
				break;
			//// 人形掉血
			case 22:
				_str = GetLanguageString(50006);
				break;
			//破格挡伤害
			case 17:
				_str = GetLanguageString(30006);
				break;
			//// 马形闪避
			case 28:
				_str = GetLanguageString(30010);
				break;
			//// 穿甲伤害
			case 21:
				_str = GetLanguageString(50005);
				break;
			//// 经验值
			case 19:
				_str = GetLanguageString(50003);
				break;
        }
        return _str;
    }
    /// <summary>
    /// Codes 1 to 3 use the same language IDs as GetCareer(Career_Type); 0 has its own entry and
    /// other values return empty.
    /// </summary>
    public string GetOccupationString(int oc)
    {
        string _str = string.Empty;
        switch (oc)
        {
            case 0:
                _str = GetLanguageString(950013);
                break;
            case 1:
				_str = GetLanguageString(20011);
                break;
            case 2:
				_str = GetLanguageString(20012);
                break;
            case 3:
				_str = GetLanguageString(20013);
                break;
        }
        return _str;
    }
	/// <summary>
	/// Maps PK mode codes 1 to 5 to button sprite names; other codes return an empty string.
	/// </summary>
	public string GetPkStateString(int pk)
	{
		string _str = string.Empty;
		switch (pk)
		{
		case 1:
			_str = "button_hepingzi";
			break;
		case 2:
			_str = "button_duiwuzi";
			break;
		case 3:
			_str = "button_bangpaizi";
			break;
		case 4:
			_str = "button_quanti";
			break;
		case 5:
			_str = "button_shanezi";
			break;
		}
		return _str;
	}
    /// <summary>
    /// Unlisted auction type codes fall through to default and return an empty string.
    /// </summary>
    public string GetAuctionTypeString(int type){
        string _str = string.Empty;
        switch(type){
            //策划配制类
            case 0:
                _str = GetLanguageString(950014);
                break;
            case 2:
                _str = GetLanguageString(300022);
                break;
            case 3:
                _str = GetLanguageString(300023);
                break;
            case 4:
                _str = GetLanguageString(300024);
                break;
            case 5:
                _str = GetLanguageString(30017);
                break;
            case 6:
                _str = GetLanguageString(300028);
                break;
            case 501:
                _str = GetLanguageString(300029);
                break;
            case 502:
                _str = GetLanguageString(30018);
                break;
            case 503:
                _str = GetLanguageString(300026);
                break;
			case 505:
				_str = GetLanguageString(40007);
				break;
			case 504:
				_str = GetLanguageString(950021);
				break;
            //客户端类
            case 101:
                _str = GetLanguageString(300031);
                break;
            case 102:
                _str = GetLanguageString(300033);
                break;
			case 103:
				_str = GetLanguageString(901592);
				break;
			case 602:
				_str = GetLanguageString(300059);
				break;
			case 609:
				_str = GetLanguageString(300066);
				break;
			case 610:
				_str = GetLanguageString(300067);
				break;
			case 605:
				_str = GetLanguageString(300062);
				break;
			case 604:
				_str = GetLanguageString(300061);
				break;
			case 611:
				_str = GetLanguageString(300068);
				break;
			case 607:
				_str = GetLanguageString(300064);
				break;
			case 601:
				_str = GetLanguageString(300058);
				break;
			case 603:
				_str = GetLanguageString(300060);
				break;
			case 606:
				_str = GetLanguageString(300063);
				break;
			case 608:
				_str = GetLanguageString(300065);
				break;
            default:
                break;
		}
        return _str;
    }
    /// <summary>
    /// Title types 1 to 7 map to language entries; others return an empty string.
    /// </summary>
    public string GetTitleTypeString(int type)
    {
        string _str = string.Empty;
        switch (type)
        {
            case 1:
                _str = GetLanguageString(950022);
                break;
            case 2:
                _str = GetLanguageString(950147);
                break;
            case 3:
                _str = GetLanguageString(950023);
                break;
            case 4:
                _str = GetLanguageString(950024);
                break;
            case 5:
                _str = GetLanguageString(950148);
                break;
            case 6:
                _str = GetLanguageString(950025);
                break;
            case 7:
                _str = GetLanguageString(950026);
                break;
        }
        return _str;
    }
    #region Decode

    /// <summary>
    /// Splits on ';' and keeps empty entries, so a trailing ';' yields a final empty string.
    /// </summary>
    public string[] NormalDecode(string str)
    {
        string[] result = str.Split(';');
        return result;
    }
    /// <summary>
    /// Drops only a trailing empty entry from the count; for example "3;4;" gives {3,4}.
    /// </summary>
    public int[] NormalDecodeToInt(string str)
    {
        string[] resultString = str.Split(';');
        // Only the last entry is checked, so an empty entry in the middle keeps its slot and stays
        // 0: "3;;5" gives {3,0,5}.
        int count = !resultString[resultString.Length - 1].Equals(string.Empty) ? resultString.Length : resultString.Length - 1;
        int[] result = new int[count];
        for (int i = 0; i < resultString.Length; i++)
        {
            
            if (resultString[i] == string.Empty)
            {
                continue;
            }
            // A non-numeric entry also becomes 0. The skipped trailing empty entry sits at index
            // count, so result is never written past its end.
            int.TryParse(resultString[i], out result[i]);
        }
        return result;
    }
    /// <summary>
    /// Same as the ';' version but splits on the given separator.
    /// </summary>
    public int[] NormalDecodeToInt(string str,char sa)
    {
        string[] resultString = str.Split(sa);
        int count = !resultString[resultString.Length - 1].Equals(string.Empty) ? resultString.Length : resultString.Length - 1;
        int[] result = new int[count];
        for (int i = 0; i < resultString.Length; i++)
        {

            if (resultString[i] == string.Empty)
            {
                continue;
            }
            int.TryParse(resultString[i], out result[i]);
        }
        return result;
    }

    /// <summary>
    /// Parses "key,value;key,value" pairs; for example "1,100;2,200" gives {1:100, 2:200}.
    /// </summary>
    public Dictionary<byte, int> DecodeToNpcServices(string func)
    {
        Dictionary<byte, int> result = new Dictionary<byte, int>();
        string[] funcs = func.Split(';');
        foreach (string f in funcs)
        {
            string[] temp = f.Split(',');
            byte key;
            int value;
            // Entries with fewer than two fields, a key outside 0 to 255 or a non-numeric value
            // are skipped silently.
            if (temp.Length > 1 && byte.TryParse(temp[0], out key) && int.TryParse(temp[1], out value))
            {
                // Dictionary.Add throws ArgumentException if the same key appears twice in the
                // string.
                result.Add(key, value);
            }
        }
        return result;
    }
    #endregion
    #region 特效判定
    /// <summary>
    /// Estimates how long an effect runs, in seconds, by scanning every ParticleSystem under the
    /// transform, inactive ones included. The result is the largest single finish time, not a sum.
    /// </summary>
    public float ParticleSystemLength(Transform trans)
    {
        ParticleSystem[] particle = trans.GetComponentsInChildren<ParticleSystem>(true);
        float length = 0;
        for (int i = 0; i < particle.Length;i++ )
        {
            // Systems with emission disabled do not count toward the length.
            if (particle[i].enableEmission)
            {
                // Any enabled looping system makes the effect endless, so -1 is returned at once
                // without looking at the rest.
                if (particle[i].loop)
                {
                    return -1;
                }
                float value = 0;
                // With no emission rate, only one lifetime after the delay matters. Otherwise
                // particles keep spawning for the duration, so the longer of duration and lifetime
                // is taken; for example, delay 0.5, duration 2 and lifetime 1 give 2.5.
                if (particle[i].emissionRate <= 0)
                {
                    value = particle[i].startDelay + particle[i].startLifetime;
                }
                else
                {
                    value = particle[i].startDelay + Mathf.Max(particle[i].duration, particle[i].startLifetime);
                }
                if (value > length)
                {
                    length = value;
                }
            }
            
        }
        return length;
    }
    #endregion

	public bool m_isJoykeyPress = false;

    #region 强化等级特效
    /// <summary>
    /// Keyed by the parent object's name, so two parents with the same name share one slot and
    /// replace each other's effect.
    /// </summary>
    public Dictionary<string, GameObject> StrengParticle = new Dictionary<string, GameObject>();
    string[] particleName=new string[]{"ui_qianghua_1", "ui_qianghua_2", "ui_qianghua_3"};
    /// <summary>
    /// 强化等级特效
    /// </summary>
    /// <param name="_strengLevel">特效层</param>
    /// <param name="parent">父节点</param>
    /// <param name="_uuid">播放id</param>
    public void StrengLevelShowParticle(int _strengLevel, GameObject parent,long _uuid)
    {
        // Any previous effect under this parent name is destroyed before the level is checked, so
        // a call with a level below 3 just clears it.
        string name=parent.name;
        GameObject go;
        if(StrengParticle.ContainsKey(name))
        {
            go=StrengParticle[name];
            GameObject.DestroyImmediate(go);
            StrengParticle.Remove(name);
        }
        string particle_name = string.Empty;
        // Levels 3 to 4 pick the first effect, 5 to 6 the second, and 7 or higher the third.
        if (_strengLevel >= 3)
        {
            particle_name = particleName[0];
            if (_strengLevel >= 5)
            {
                particle_name = particleName[1];
                if (_strengLevel >= 7)
                {
                    particle_name = particleName[2];
                }
            }
        }
        else
        {
            return;
        }
        ParticleSystemBase particle = EffectManager.instance.Play<ParticleSystemBase>(particle_name, 1.0f);
        if (particle != null)
        {
            particle.transform.parent = parent.transform;
            // The effect is scaled up 500 times, set on the UI layer, and given a
            // ParticleRenderQueue component to show inside the UI.
            particle.transform.localScale=new Vector3(500,500,500);
            particle.transform.localPosition = Vector3.zero;
            particle.gameObject.AddComponent<ParticleRenderQueue>();
            UICommon.UICommonMethod.SetLayer(particle.gameObject,LayerMask.NameToLayer("UI"));
            StrengParticle.Add(name, particle.gameObject);
        }
    }
    #endregion
    /// <summary>
    /// Returns the direction of (x, z) as radians from the +x axis in the range 0 to 2π.
    /// Vector3.Angle gives only 0 to 180 degrees, so any z below zero (beyond the tolerance) is
    /// mirrored to 360 minus the angle.
    /// </summary>
    public static float GetRadian(float x, float z)
    {
        // The three cases together amount to z < 0 for any x; for example, (0, -1) gives 90°,
        // mirrored to 270°, about 4.712 rad.
        if ((GreaterThan( 0, x) && GreaterThan(0, z)) || ((GreaterThan( x, 0) && GreaterThan(0, z)) || (GreaterThan(0, z) && EqualDouble( x, 0))))
        {
            return (360 - Vector3.Angle(new Vector3(x, 0, z), Vector3.right)) * Mathf.PI / 180.0f;
        }
        return Vector3.Angle(new Vector3(x, 0, z), Vector3.right) * Mathf.PI / 180.0f;
    }
    /// <summary>
    /// Inverse of GetRadian: it turns a radian angle back into a unit vector on the XZ plane.
    /// </summary>
    public static Vector3 GetDir(float radian)
    {
        // Angles above π are shifted into -π to π before turning the angle into Euler degrees.
        if (radian > Math.PI)
        {
            radian -= (float)Math.PI * 2.0f;
        }
        // The sign is negated because a positive Unity yaw turns +x toward -z. For example, 3π/2
        // becomes -π/2, then a yaw of +90, which gives (0,0,-1), matching GetRadian(0,-1).
        Quaternion objQuat = Quaternion.Euler(0, -radian * 180.0f / Mathf.PI, 0);
        return objQuat * Vector3.right;
    }
    public static Quaternion GetQuaternion(float radian)
    {
        if (radian > Math.PI)
        {
            radian -= (float)Math.PI * 2.0f;
        }
        return Quaternion.Euler(0, -radian * 180.0f / Mathf.PI, 0);
    }

    /// <summary>
    /// The difference is cast to float before comparing with DOUBLE_DELTA, so precision is limited
    /// to float.
    /// </summary>
    public static bool EqualDouble(double value1, double value2)
    {
        return (value1 == value2) || (Mathf.Abs((float)(value1 - value2)) < DOUBLE_DELTA);
    }
    /// <summary>
    /// True only when value1 exceeds value2 by at least the tolerance.
    /// </summary>
    public static bool GreaterThan(double value1, double value2)
    {
        return value1 > value2 && !EqualDouble(value1, value2);
    }

    #region 玩家信息
    /// <summary>
    /// Localized career name; any unlisted career returns an empty string.
    /// </summary>
    public static string GetCareer(CommonEnum.Career_Type careerType)
    {
        string strCareer = string.Empty;
        switch (careerType)
        {
            case CommonEnum.Career_Type.Warrior:
                strCareer = LanguageManager.instance.GetValueById(20011);
                break;
            case CommonEnum.Career_Type.Master:
                strCareer = LanguageManager.instance.GetValueById(20012);
                break;
            case CommonEnum.Career_Type.Taoist:
                strCareer = LanguageManager.instance.GetValueById(20013);
                break;
        }
        return strCareer;
    }
    /// <summary>
    /// Inserts the level into the format string of language entry 20014.
    /// </summary>
    public static string GetLevel(int level)
    {
        return string.Format(LanguageManager.instance.GetValueById(20014), level);
    }
    #endregion

    /// <summary>
    /// 根据中心点和度数，旋转指定偏移量
    /// </summary>
    /// <param name="center">中心位置</param>
    /// <param name="angle">角度</param>
    /// <param name="point">偏移位置</param>
    /// <returns>返回旋转后结果</returns>
    public static Vector2 RotatePoint(Vector2 center, float angle, Vector2 point)
    {
        // Rotates the point about the center. With the signs used, a positive angle turns
        // clockwise in a y-up frame: center (0,0), 90 degrees and point (1,0) give (0,-1).
        Vector2 rotateOffset = Vector2.zero;
        float angleHude = angle * Mathf.PI / 180.0f;//角度变成弧度
        float cosA = Mathf.Cos(angleHude);
        float sinA = Mathf.Sin(angleHude);
        float x = (point.x - center.x) * cosA + (point.y - center.y) * sinA + center.x;
        float y = -(point.x - center.x) * sinA + (point.y - center.y) * cosA + center.y;
        rotateOffset.x = x;
        rotateOffset.y = y;
        return rotateOffset;
    }
	/// <summary>
	/// 生成MD5值
	/// </summary>
	/// <param name="myString"></param>
	/// <returns></returns>
	public static string GetMD5(string myString)
	{
		// Hashes the UTF-8 bytes and builds a 32-character lowercase hex string, two digits per
		// byte.
		MD5 md5 = new MD5CryptoServiceProvider();
		byte[] data = System.Text.Encoding.UTF8.GetBytes(myString);

		byte[] md = md5.ComputeHash(data);

		string info = null;
		for (int i = 0; i < md.Length; i++)
		{
			info += md[i].ToString("x2");
		}
		return info;
	}

	/// <summary>
	/// 字符串转 URLEncode字符串。
	/// </summary>
	/// <param name="strCode">要转EncodeUrl的字符串。</param>
	/// <returns>转换后的字符串。</returns>
	public static string ToUrlEncode(string strCode)
	{
		// Each UTF-8 byte is checked separately: ASCII letters and digits pass through, and every
		// other byte becomes %xx in lowercase hex, so "a b!" becomes "a%20b%21".
		StringBuilder sb = new StringBuilder();

		byte[] byStr = System.Text.Encoding.UTF8.GetBytes(strCode);//default is utf-8
		Regex regKey = new Regex("^[A-Za-z0-9]+$");

		for (int i = 0; i < byStr.Length; i++)
		{
			// Bytes of 128 or more become non-ASCII chars, which fail the regex, so each byte of a
			// multi-byte character is percent-encoded.
			string strBy = Convert.ToChar(byStr[i]).ToString();

			if (regKey.IsMatch(strBy))
			{
				//是字母或者数字则不进行转换
				sb.Append(strBy);
			}
			else
			{
				sb.Append("%" + byStr[i].ToString("x2"));
			}
		}
		return (sb.ToString());
	}

	/// <summary>
	/// 获取设备ID
	/// </summary>
	static string deviceId = string.Empty;
	/// <summary>
	/// Reads SystemInfo.deviceUniqueIdentifier the first time the cache is empty and returns the
	/// cached value after that.
	/// </summary>
	static public string DeviceID
	{
		get
		{
			if (string.IsNullOrEmpty(deviceId))
			{
				deviceId = string.Empty;
				if (string.IsNullOrEmpty(deviceId))
				{
					deviceId = SystemInfo.deviceUniqueIdentifier;
				}
			}
			return deviceId;
		}
	}

	/// <summary>
	/// Copies the device ID into a fixed 64-byte buffer, one byte per char holding only its low 8
	/// bits; longer IDs are cut off and shorter ones are padded with zeros.
	/// </summary>
	static public byte[] GetMac64Bytes()
	{
		string mac = DeviceID;
		byte[] t = new byte[64];
		for (int i = 0; i < 64; ++i)
		{
			if (i < mac.Length)
			{
				t[i] = (byte)mac[i];
			}
		}
		return t;
	}


	/// <summary>
	/// Keeps only the low byte of each UTF-16 char, so the array length equals the string length.
	/// </summary>
	public byte[] StringToBytes(string str)
	{

		byte[] t = new byte[str.Length];
		for (int i = 0; i < str.Length; ++i)
		{
			t[i] = (byte)str[i];
		}
		return t;
	}


	static public ulong GetMac64()
	{
		return GetHash64(DeviceID);
	}

	static public string GetMacStr()
	{
		return DeviceID;
	}

	/// <summary>
	/// Builds a 64-bit value from two 32-bit hashes. Strings up to 32 chars fill only the low half;
	/// longer ones hash the first 32 chars into the high half and the rest into the low half.
	/// </summary>
	static public ulong GetHash64(string str)
	{
		if (str.Length <= 32)
		{
			return GetHash32(str);
		}
		else if (str.Length <= 64)
		{
			return (((ulong)GetHash32(str.Substring(0, 32))) << 32) | (ulong)GetHash32(str.Substring(32, str.Length - 32));
		}
		// Chars past the 64th are ignored, so strings that agree in their first 64 chars hash the
		// same.
		return (((ulong)GetHash32(str.Substring(0, 32))) << 32) | (ulong)GetHash32(str.Substring(32, 32));
	}

	/// <summary>
	/// One-at-a-time style hash; uint arithmetic wraps on overflow in the default unchecked
	/// context.
	/// </summary>
	static public uint GetHash32(string str)
	{
		uint hash = 0;
		for (int i = 0; i < str.Length; ++i)
		{
			// For "A" (65), the first pass gives 65, then 66625 after the shift-add, then 65616
			// after the xor with 1041.
			hash += (uint)str[i];
			hash += hash << 10;
			hash ^= hash >> 6;
		}
		// The final shifts spread the last chars' bits across the whole word.
		hash += hash << 3;
		hash ^= hash >> 11;
		hash += hash << 15;
		return hash;
	}

	/// <summary>
	/// Logs bytes as decimal values, each prefixed with '_', so {1,2} prints "_1_2"; LogError is
	/// used even though nothing failed.
	/// </summary>
	static public void LogArray(byte[] bytes)
	{
		string s = "";
		for (int i = 0; i < bytes.Length; ++i)
		{
			s += "_" + bytes[i];
		}
		Debug.LogError(s);
	}

	static public List<string> GetSubDirectorys(string path)
	{
		return GetSubNames(path, 1);
	}

	static public List<string> GetSubFiles(string path)
	{
		return GetSubNames(path, 2);
	}

	/// <summary>
	/// type 1 lists directories and type 2 lists files; any other value returns an empty list.
	/// </summary>
	static private List<string> GetSubNames(string path, int type)
	{
		if (path.StartsWith("file://"))
		{
			path = path.Substring(7, path.Length - 7);
		}

		// A missing directory is logged and gives an empty list instead of an exception.
		if (!Directory.Exists(path))
		{
			Debug.LogError("Not found this path: " + path);
			return new List<string>();
		}

		string[] paths = null;
		List<string> names = new List<string>();

		if (type == 1)
		{
			paths = Directory.GetDirectories(path);
		}
		else if (type == 2)
		{
			paths = Directory.GetFiles(path);
		}
		else
		{
			paths = new string[0];
		}

		for (int i = 0; i < paths.Length; ++i)
		{
			// Unity ".meta" companion entries are left out; the returned entries are full paths as
			// Directory returns them.
			if (paths[i].EndsWith(".meta")) continue;
			names.Add(paths[i]);
		}

		return names;
	}

	/// <summary>
	/// 系统时间
	/// </summary>
	static public float time
	{
		// realtimeSinceStartup keeps counting while Time.timeScale is zero.
		get
		{
			return Time.realtimeSinceStartup;
		}
	}

	/// <summary>
	/// 服务器时间
	/// </summary>
	static public long serverTime
	{
		// Integer division by 1000 truncates; ExpireTime compares this value with times given in
		// seconds.
		get
		{
			return WinMain.instance.ServerTime / 1000;
		}
	}

	/// <summary>
	/// 等级
	/// </summary>
	static public int level
    {
        get
        {
            int level;
            // Any exception from the player data path, such as data that isn't loaded yet, falls
            // back to the main character's control info.
            try
            {
                level = playerData.m_info.m_level;
            }
            catch(Exception)
            {
                level = MainCharacter.instance.m_control.Info.m_level;
            }
            return level;
        }
    }

    /// <summary>
    /// 玩家数据
    /// </summary>
    static public GamePlayerInfo playerInfo
    {
        // Tries the reverse order of level: the main character first, then the stored player data
        // if that throws.
        get 
        {
            GamePlayerInfo info = null;
            try
            {
                info = MainCharacter.instance.m_control.Info;
            }
            catch (Exception)
            {
                info = playerData.m_info;
            }
            return info;
        }
    }

	/// <summary>
	/// 玩家数据
	/// </summary>
	static public PlayerData playerData
	{
		get
		{
			return GameGlobalData.instance.playerData;
		}
	}

    /// <summary>
    /// 系统全局配置
    /// </summary>
    static public GlobalVariableDef globalVariable
    {
        // Looks up row 1 on every access; nothing is cached.
        get
        {
            return GlobalVariableDefManager.instance.GetDataByID(1);
        }
    }

    static public OfflineExpDef offlineExp
    {
        get
        {
            OfflineExpDef def=OfflineExpDefManager.instance.GetDataByID(1);
            // Returns a fresh default definition when row 1 is absent, so callers never get null.
            return def == null ? new OfflineExpDef() : def;
        }
    }
    /// <summary>
    /// Stores the panel name in pushPanel, plays the open-UI sound, then sends the pay-list
    /// request.
    /// </summary>
    public void OpenRecharge(string panel= "")
    {
        this.pushPanel = panel;
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // 请求元宝信息
        ProtoNetWorkMessage.c2gs_get_pay_list request = new ProtoNetWorkMessage.c2gs_get_pay_list();
        MapServer.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_pay_list);
    }

    public string pushPanel = string.Empty;

	#region 自定义Helpers
    /// <summary>
    /// 获取图标的名字
    /// </summary>
    /// <param name="id">图表ID</param>
    /// <returns>返回图标的名字</returns>
    static public string SpriteName(int id)
    {
        // Returns an empty string when no sprite definition exists for the ID.
        SpriteDef sd = SpriteDefManager.instance.GetDataByID(id);
        return sd == null ? string.Empty : sd.m_spriteName;
    }

    /// <summary>
    /// 获取文字
    /// </summary>
    /// <param name="languageId">文字ID</param>
    /// <returns>返回文字内容</returns>
    static public string Language(int languageId)
    {
        return LanguageManager.instance.GetValueById(languageId);
    }

    /// <summary>
    /// 获取文字
    /// </summary>
    /// <param name="language">[0]是文字ID，[1]是文本内容</param>
    /// <returns>返回文字内容</returns>
    static public string Language(string[] language)
    {
        int languageId = 0;
        // If language[0] is not numeric, language[1] is returned, so the array then needs at least
        // two elements.
        if (Int32.TryParse(language[0], out languageId))
        {
            return LanguageManager.instance.GetValueById(languageId);
        }
        else
        {
            return language[1];
        }
    }

    /// <summary>
    /// 删除字符串中的(Clone)
    /// </summary>
    /// <param name="s">目标字符串</param>
    /// <returns>删除字符串中的(Clone)后结果</returns>
    static public string DeleteClone(string s)
    {
        // Strips every "(Clone)" that Unity adds to instantiated object names; null or empty input
        // gives an empty string.
        return !string.IsNullOrEmpty(s) ? s.Replace("(Clone)", string.Empty) : string.Empty;
    }

    /// <summary>
    /// 道具数量
    /// </summary>
    /// <param name="ID">道具ID</param>
    /// <returns>返回道具数量</returns>
    static public int GetPileNumber(int ID)
    {
        int num = 0;
        // Adds up the number field of every stack of this item ID, so an item split over several
        // stacks is counted in full; returns 0 when no list comes back.
        List<Item> list = playerData.m_items.GetPackageIDItem(ID);
        if (list != null)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                num += list[i].number;
            }
        }
        return num;
    }

    /// <summary>
    /// 组建控件List，用于配置界面的时候直接复制指定的数量
    /// </summary>
    /// <typeparam name="T">控件类型</typeparam>
    /// <param name="list">存放控件类型的List</param>
    /// <param name="needCount">指定控件类型的数量</param>
    /// <param name="deleteExcess">在打乱原来借口的时候是否删除多余的数据</param>
    static public void Constitute<T>(ref List<T> list, int needCount, bool deleteExcess = true) where T : MonoBehaviour
    {
        // Resizes a list of UI widgets to needCount using list[0] as the template. A null or empty
        // list is left unchanged, since there is nothing to clone.
        if (list != null && list.Count > 0)
        {
            int addCount = needCount - list.Count;
            if (addCount > 0)
            {
                for (int i = 0; i < addCount; ++i)
                {
                    // Each copy is cloned from the first element and placed under the same parent
                    // at local zero with unit scale; layout is left to the caller.
                    T temp = list[0];
                    GameObject go = GameObject.Instantiate(temp.gameObject) as GameObject;
                    if (go != null)
                    {
                        go.name = DeleteClone(go.name);
                        go.transform.parent = list[0].transform.parent;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = Vector3.one;

                        // A clone without a T component is created but not added to the list.
                        T t = go.GetComponent<T>();
                        if (t != null)
                        {
                            list.Add(t);
						}
					}
				}
			}
			else if (deleteExcess && addCount < 0)
			{
				// Removes from the end, for example from 3 entries down to a needCount of 0. The
				// Count > 1 check keeps list[0] alive as the template, so one entry always
				// remains.
				for (int i = 0; i < Mathf.Abs(addCount); ++i)
				{
					if (list.Count > 1)
					{
						T t = list[list.Count - 1];
						if (t.gameObject != null)
						{
							// Destroy takes effect only later, so the object is deactivated first
							// to hide it in the current frame.
							t.gameObject.SetActive(false);
						}
						GameObject.Destroy(t.gameObject);
						list.Remove(t);
					}
				}
			}
		}
	}
    /// <summary>
    /// Turns a remaining time in seconds into a localized string, rounding up to the largest unit
    /// that fits.
    /// </summary>
    static public string ExpireTime(long time)
    {
        var szDis = time - Helpers.serverTime;
        // For example, 90000 s left is at least 86400, so the days entry gets ceil(1.04) = 2; 5400
        // s gives 2 hours, and 61 s gives 2 minutes.
        if (szDis >= 24 * 3600)		// 天
        {
            return string.Format(LanguageManager.instance.GetValueById(80039), Mathf.CeilToInt(szDis / 1.0f / (24 * 3600)));
        }
        else if (szDis >= 1 * 3600)	// 小时
        {
            return string.Format(LanguageManager.instance.GetValueById(80038), Mathf.CeilToInt(szDis / 1.0f / (1 * 3600)));
        }
        else if (szDis > 0)			// 分钟
        {
            return string.Format(LanguageManager.instance.GetValueById(80037), Mathf.CeilToInt(szDis / 1.0f / 60));
        }
        // Times already past or exactly now show 0 in the minutes format.
        return string.Format (LanguageManager.instance.GetValueById(80037), 0);
		

    }

	/// <summary>
	/// Camp icon names for the two camps; other values return an empty string.
	/// </summary>
	static public string GetCamp(int campType)
	{
		string campName = string.Empty;
		switch ((CommonEnum.Camp_Type)campType)
		{
			case CommonEnum.Camp_Type.Bai:
				campName = "icon_bairimeng1";
				break;
			case CommonEnum.Camp_Type.Feng:
				campName = "icon_fengmogu1";
				break;
		}
		return campName;
	}

	/// <summary>
	/// Returns a career's icon sprite name, unlike GetCareer(Career_Type), which returns localized
	/// text.
	/// </summary>
	static public string GetCareer(int careerType)
	{
		string careerName = string.Empty;
		switch ((CommonEnum.Career_Type)careerType)
		{
			case CommonEnum.Career_Type.Warrior :
				careerName = "icon_zhanshitouxiang1";
				break;
			case CommonEnum.Career_Type.Master:
				careerName = "icon_fashitouxiang1";
				break;
			case CommonEnum.Career_Type.Taoist:
				careerName = "icon_daoshitouxiang1";
				break;
		}
		return careerName;
	}

	#region 模块相关
	/// <summary>
	/// 设置被查看界面
	/// </summary>
	static public void SetPanelBeforeSee()
	{
		// Clears UI state and closes every panel before opening the player info panel, so only the
		// panel chosen below sits behind it.
		SingleInstance.SingleInstance<UIManager>.instance.ClearState();
		SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
		SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIPlayerInfo>(PanelShowStyle.Nomal);
		// Chat_See and Social_See both return to the social panel; None pushes nothing.
		switch (SingleInstance.SingleInstance<Helpers>.instance.SeeType)
		{
			case BeforeSee_Type.RankList_See:
				SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UIPlayerInfo, UIRankingList>();
				break;
			case BeforeSee_Type.Chat_See:
				SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UIPlayerInfo, UISocialSystem>();
				break;
			case BeforeSee_Type.Social_See:
				SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UIPlayerInfo, UISocialSystem>();
				break;
			case BeforeSee_Type.Guild_See:
				SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UIPlayerInfo, UIGuild>();
				break;
		}
	}
	#endregion
    #region 背包
    /// <summary>
    /// 判断背包是否已满，两种重载处理都放置在这里，以后的重载也放在这个位置
    /// </summary>
    /// <param name="prop">道具</param>
    /// <param name="isTips">是否提示：需要提示传入true；不需要提示传入false</param>
    /// <returns>返回是否已满的判断，需要判断的使用者必须使用这个返回值，提示会在内部解决</returns>
    static public bool BagIsFull(PropData props, bool isTips = true)
    {
        // A prop without a definition is reported as not full, and no tip is shown.
        if (props.def == null)
        {
            return false;
        }
        int needSize = 0;
        // Only items with m_put_in_bag == 1 need room. When m_overlaycnt is 1, each unit takes its
        // own slot; otherwise the whole entry counts as one slot.
        if (props.def.m_put_in_bag == 1)
        {
            if (props.def.m_overlaycnt == 1)
            {
                needSize += props.number;
            }
            else
            {
                needSize++;
            }
        }
        return BagIsFull(needSize, isTips);
    }
	/// <summary>
	/// Adds up slots over all props the same way, skipping entries without a definition; for
	/// example, 3 units with m_overlaycnt 1 plus one stackable entry of 10 need 4 slots.
	/// </summary>
	static public bool BagIsFull(List<PropData> props, bool isTips = true)
	{
		int needSize = 0;
		for (int i = 0; i < props.Count; ++i)
		{
			if (props[i].def == null)
			{
				continue;
			}
			if (props[i].def.m_put_in_bag == 1)
			{
                if (props[i].def.m_overlaycnt == 1)
                {
                    needSize += props[i].number;
                }
                else
                {
                    needSize++;
                }
			}
		}
		return BagIsFull(needSize, isTips);
	}
    /// <summary>
    /// Same counting as the PropData list overload, applied to task rewards.
    /// </summary>
    static public bool BagIsFull(List<TaskAward> props, bool isTips = true)
    {
        int needSize = 0;
        for (int i = 0; i < props.Count; ++i)
        {
            if (props[i].def == null)
            {
                continue;
            }
            if (props[i].def.m_put_in_bag == 1)
            {
                if (props[i].def.m_overlaycnt == 1)
                {
                    needSize += props[i].number;
                }
                else
                {
                    needSize++;
                }
            }
        }
        return BagIsFull(needSize, isTips);
    }
    /// <summary>
    /// Full when CurGridNum minus ItemCount is smaller than needSize. With isTips true, the
    /// bag-full message is raised through UIEventManager, so callers need only the return value.
    /// </summary>
    static public bool BagIsFull(int needSize, bool isTips = true)
    {
        bool isFull = playerData.m_items.CurGridNum - playerData.m_items.ItemCount < needSize;
        // 提示
        if (isFull)
        {
            if (isTips)
            {
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Language(10071));
            }
        }
        return isFull;
    }
    #endregion
    #region 玩家信息
    /// <summary>
    /// SeeType must be stored before sending, because SetPanelBeforeSee reads it once the view is
    /// opened.
    /// </summary>
    static public void SeePlayer(long playerId, BeforeSee_Type type = BeforeSee_Type.None)
	{
		Helpers.instance.SeeType = type;
		ProtoNetWorkMessage.c2gs_rank_look p = new ProtoNetWorkMessage.c2gs_rank_look();
		p.player_id = playerId;
		MapServer.instance.Send(p, ProtoNetWorkMessage.GameCode.cmd_c2gs_rank_look);
	}
	static public void InviteToTeam(long playerId)
	{
		ProtoNetWorkMessage.c2gs_invite_team p = new ProtoNetWorkMessage.c2gs_invite_team();
		p.invitee_id = playerId;
		MapServer.instance.Send(p, ProtoNetWorkMessage.GameCode.cmd_c2gs_invite_team);
	}
	static public void PrivateChat(long playerId, CommonEnum.Career_Type career, string name, int level, int fighting, Online_State_Type online)
	{
		// Recent contacts are keyed by name, so an existing entry with this name is reused and the
		// other arguments are ignored.
		if (!FriendManager.instance.recent.ContainsKey(name))
		{
			FriendData FriendData = new FriendData(playerId, career, name, level, fighting, online, Friend_Option_Type.Recent);
			FriendManager.instance.recent.Add(FriendData.name, FriendData);
		}
		// The chat flag is set before the social panel opens.
		Friend.m_isChat = true;
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISocialSystem>(PanelShowStyle.Nomal).WillShow(SocialSystem_Type.Friend).SetPrivate(FriendManager.instance.recent[name]);
		
	}
	/// <summary>
	/// If a recent entry with this name already exists, it stays as is; the panel is given the data
	/// passed in, not the stored entry.
	/// </summary>
	static public void PrivateChat(FriendData data)
	{
		if (!FriendManager.instance.recent.ContainsKey(data.name))
		{
			FriendData FriendData = new FriendData(data.friendId, data.career, data.name, data.level, data.fighting, data.online, Friend_Option_Type.Recent);
			FriendManager.instance.recent.Add(FriendData.name, FriendData);
		}
		Friend.m_isChat = true;
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISocialSystem>(PanelShowStyle.Nomal).WillShow(SocialSystem_Type.Friend).SetPrivate(data);
	}
	/// <summary>
	/// Expects text of exactly three ','-separated fields; anything else does nothing.
	/// </summary>
	static public void PlayVoIP(SMSData data)
	{
		string[] part = data.text.Split(',');
		if (part.Length == 3)
		{
			// ulong.Parse throws if the first field is not a number.
			SingleInstance.MonoSingleInstanceDontDestroy<IMInterface>.instance.PlayVoice(ulong.Parse(part[0]), part[1]);
			// The played flag and the event happen only the first time a message is played;
			// replays only play the voice.
			if (!data.yetPlay)
			{
				data.yetPlay = true;
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.Social_Voice_Yet_Play, part[0]);
			}
		}
	}
	#endregion
	#region 其他
    /// <summary>
    /// 槽位添加称号
    /// </summary>
    /// <param name="tf"></param>
    /// <param name="name"></param>
    /// <param name="languageID"></param>
    /// <param name="depth"></param>
	static public void SetTitle(Transform tf, string name, int languageID, int depth = 8)
	{
		if (tf == null)
		{
			return ;
		}

		// Transform.Find resolves the name relative to tf. After a call the box sits under a new
		// hidden node, so the same name no longer reaches it, and a repeat call returns early.
		Transform box = tf.Find(name);
		if (box==null)
		{
			return ;
        }
        #region 称号
        // Adds a gradient, outlined label as a sibling of the box at the same local position,
        // showing the localized title.
        GameObject title = new GameObject("Title");
        title.transform.parent = box.parent;
        title.layer = tf.gameObject.layer;
        title.transform.localPosition = box.localPosition;
        title.transform.localScale = Vector3.one;
        UILabel BoxCountLabel = title.AddComponent<UILabel>();
        // Searches every loaded Font object by name; if none matches, the label keeps its default
        // font.
        Font[] fonts = Resources.FindObjectsOfTypeAll(typeof(Font)) as Font[];
        for (int i = 0; i < fonts.Length; i++)
        {
            if (fonts[i].name == "ZawgyiOne_exp")
            {
                BoxCountLabel.trueTypeFont = fonts[i];
                break;
            }
        }
        BoxCountLabel.fontSize = 64;
        BoxCountLabel.text = Helpers.Language(languageID);
        BoxCountLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
        BoxCountLabel.keepCrispWhenShrunk = UILabel.Crispness.Never;
        BoxCountLabel.applyGradient = true;
        BoxCountLabel.gradientTop = new Color(1f, 246f / 255f, 126f / 255f, 1);
        BoxCountLabel.gradientBottom = new Color(195f / 255f, 61f / 255f, 0, 1);
        BoxCountLabel.effectStyle = UILabel.Effect.Outline;
        BoxCountLabel.effectColor = new Color(0, 0, 0, 82 / 255f);
        BoxCountLabel.effectDistance = new Vector2(2, 2);
        BoxCountLabel.depth = depth;
        #endregion
        #region 关闭原节点
        // Hides the original box without destroying it by moving it under a new inactive sibling
        // at the same position.
        GameObject control = new GameObject("Control(Hide)");
        control.transform.parent = box.parent;
        control.layer = tf.gameObject.layer;
        control.transform.localPosition = box.localPosition;
        control.transform.localScale = Vector3.one;
        box.parent = control.transform;
        control.SetActive(false);
        #endregion
	}
	#endregion
	#endregion

	#region static
	/// <summary>
	/// Built once on first read from the Unix epoch plus the configured time-zone hours and
	/// minutes; later config changes are not applied.
	/// </summary>
	static public DateTime GMT
	{
		get
		{
			if (!m_bGMT)
			{
				m_bGMT = true;
				m_GMT = new DateTime(1970, 1, 1, globalVariable.m_timeZone, globalVariable.m_timeZonemin, 0);
			}
			return m_GMT;
		}
	}
	static DateTime m_GMT = new DateTime();
	static bool m_bGMT = false;

	/// <summary>
	/// Comparison for List.Sort: a higher detailtype comes first, and equal types sort by ascending
	/// Level. For example, types 5 and 2 put 5 first, and the same type with levels 10 and 3 puts 3
	/// first.
	/// </summary>
	static public int Compare(Item item1, Item item2)
	{
		if (item1.detailtype == item2.detailtype)
		{
			return item1.Level.CompareTo(item2.Level);
		}
		return item2.detailtype.CompareTo(item1.detailtype);
	}
	#endregion
}
