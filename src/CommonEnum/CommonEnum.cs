/*
 * Protobuf-net contracts for game enums. In every attributed member, the ProtoEnum Value equals
 * the C# value, and that integer is what goes into a message. Renumbering a member therefore
 * breaks agreement with any peer that still uses the old number. Several enums start at 1, so
 * their default value of 0 matches no named member.
 */
using ProtoBuf;

namespace CommonEnum
{
    /// <summary>
    /// Each channel is a different power of two, from 1 to 512, so channels can be ORed into a
    /// mask: World | Team gives 18. The enum has no Flags attribute, so ToString on 18 prints the
    /// number rather than the names.
    /// </summary>
    [ProtoContract(Name = "ChatChannel_Type")] 
	public enum ChatChannel_Type
	{ 
		[ProtoEnum(Name="System", Value=1)]
		System = 1,
		[ProtoEnum(Name="World", Value=2)]
		World = 2,
		[ProtoEnum(Name="Faction", Value=4)]
		Faction = 4,
		[ProtoEnum(Name="Private", Value=8)]
		Private = 8,
		[ProtoEnum(Name="Team", Value=16)]
		Team = 16,
		[ProtoEnum(Name="Current", Value=32)]
		Current = 32,
		[ProtoEnum(Name="Camp", Value=64)]
		Camp = 64,
		[ProtoEnum(Name="General", Value=128)]
		General = 128,
		[ProtoEnum(Name="Command", Value=256)]
		Command = 256,
		[ProtoEnum(Name="Anchor", Value=512)]
		Anchor = 512,
	}

    /// <summary>
    /// Values run from 1 to 5, and 0 is unnamed, so an unset MallItemType field matches no member.
    /// </summary>
    [ProtoContract(Name = "MallItemType")] 
	public enum MallItemType
	{ 
		[ProtoEnum(Name="DayType", Value=1)]
		DayType = 1,
		[ProtoEnum(Name="GoldType", Value=2)]
		GoldType = 2,
		[ProtoEnum(Name="PointType", Value=3)]
		PointType = 3,
		[ProtoEnum(Name="DrugType", Value=4)]
		DrugType = 4,
		[ProtoEnum(Name="GemsType", Value=5)]
		GemsType = 5,
	}

    /// <summary>
    /// The three careers are 1 to 3. The members below add extra names for them, not new values.
    /// </summary>
    [ProtoContract(Name = "Career_Type")] 
	public enum Career_Type
	{ 
		[ProtoEnum(Name="Warrior", Value=1)]
		Warrior = 1,
		[ProtoEnum(Name="Master", Value=2)]
		Master = 2,
		[ProtoEnum(Name="Taoist", Value=3)]
		Taoist = 3,
		// Other names the callers give the three careers.
		ZHAN_SHI = Warrior,
		FA_SHI = Master,
		DAO_SHI = Taoist,
		/// <summary>
		/// Taoist, DAO_SHI, Doctor and Warlord all equal 3, and Master and Mystic both equal 2, so
		/// they compare equal. A switch may use only one name per value as a case label, and
		/// ToString on 3 may return any of the four names.
		/// </summary>
		Doctor = Taoist,
		Mystic = Master,
		Warlord = Taoist,
	}

    /// <summary>
    /// Integer comparisons follow the declared order, from White = 1 to Red = 7. 0 has no name, so
    /// default(Item_Quality) is not a defined quality.
    /// </summary>
    [ProtoContract(Name = "Item_Quality")] 
	public enum Item_Quality
	{ 
		[ProtoEnum(Name="White", Value=1)]
		White = 1,
		[ProtoEnum(Name="Green", Value=2)]
		Green = 2,
		[ProtoEnum(Name="Blue", Value=3)]
		Blue = 3,
		[ProtoEnum(Name="Violet", Value=4)]
		Violet = 4,
		[ProtoEnum(Name="Golden", Value=5)]
		Golden = 5,
		[ProtoEnum(Name="Orange", Value=6)]
		Orange = 6,
		[ProtoEnum(Name="Red", Value=7)]
		Red = 7,
	}

    [ProtoContract(Name = "Effect_Type")] 
	public enum Effect_Type
	{ 
		[ProtoEnum(Name="Elude", Value=1)]
		Elude = 1,
		[ProtoEnum(Name="Hit", Value=2)]
		Hit = 2,
		[ProtoEnum(Name="HitAni", Value=3)]
		HitAni = 3,
		[ProtoEnum(Name="Recovery", Value=4)]
		Recovery = 4,
		[ProtoEnum(Name="Dead", Value=5)]
		Dead = 5,
		[ProtoEnum(Name="SkillTransferComplete", Value=6)]
		SkillTransferComplete = 6,
		[ProtoEnum(Name="RecoverLife", Value=7)]
		RecoverLife = 7,
		[ProtoEnum(Name="Suck_Blood", Value=8)]
		Suck_Blood = 8,
		[ProtoEnum(Name="Rebound", Value=9)]
		Rebound = 9,
		[ProtoEnum(Name="Boom_Hit", Value=10)]
		Boom_Hit = 10,
		/// <summary>
		/// EffectLength is one more than Boom_Hit (10). Since numbering starts at 1, there are only
		/// ten real effects below it.
		/// </summary>
		[ProtoEnum(Name="EffectLength", Value=11)]
		EffectLength = 11,
	}

    /// <summary>
    /// Three map kinds, 1 to 3, with no member for 0.
    /// </summary>
    [ProtoContract(Name = "CopyMapType")] 
	public enum CopyMapType
	{ 
		[ProtoEnum(Name="SingleMap", Value=1)]
		SingleMap = 1,
		[ProtoEnum(Name="MultiMap", Value=2)]
		MultiMap = 2,
		[ProtoEnum(Name="ActionMap", Value=3)]
		ActionMap = 3,
	}

    /// <summary>
    /// None is 0, which makes it the default value.
    /// </summary>
    [ProtoContract(Name = "Camp_Type")] 
	public enum Camp_Type
	{ 
		[ProtoEnum(Name="None", Value=0)]
		None = 0,
		/// <summary>
		/// Bai is listed before Feng, but both values are set explicitly, so declaration order has
		/// no effect on them.
		/// </summary>
		[ProtoEnum(Name="Bai", Value=2)]
		Bai = 2,
		[ProtoEnum(Name="Feng", Value=1)]
		Feng = 1,
	}

    /// <summary>
    /// The values form an unbroken run from Skill_Fun = 1 to Team_Tower_Fun = 21.
    /// </summary>
    [ProtoContract(Name = "Function_Type")] 
	public enum Function_Type
	{ 
		[ProtoEnum(Name="Skill_Fun", Value=1)]
		Skill_Fun = 1,
		[ProtoEnum(Name="Strong_Fun", Value=2)]
		Strong_Fun = 2,
		[ProtoEnum(Name="CopyMap_Fun", Value=3)]
		CopyMap_Fun = 3,
		[ProtoEnum(Name="Refine_Fun", Value=4)]
		Refine_Fun = 4,
		[ProtoEnum(Name="Fight_Fun", Value=5)]
		Fight_Fun = 5,
		[ProtoEnum(Name="Gem_Fun", Value=6)]
		Gem_Fun = 6,
		[ProtoEnum(Name="Day_Fun", Value=7)]
		Day_Fun = 7,
		[ProtoEnum(Name="Wing_Fun", Value=8)]
		Wing_Fun = 8,
		[ProtoEnum(Name="Sky_City_Fun", Value=9)]
		Sky_City_Fun = 9,
		[ProtoEnum(Name="DreamLand_Fun", Value=10)]
		DreamLand_Fun = 10,
		[ProtoEnum(Name="Unknown_Fun", Value=11)]
		Unknown_Fun = 11,
		[ProtoEnum(Name="BossHome_Fun", Value=12)]
		BossHome_Fun = 12,
		[ProtoEnum(Name="Tower_Fun", Value=13)]
		Tower_Fun = 13,
		[ProtoEnum(Name="Camp_Fun", Value=14)]
		Camp_Fun = 14,
		[ProtoEnum(Name="Guild_Fun", Value=15)]
		Guild_Fun = 15,
		[ProtoEnum(Name="Medal_Fun", Value=16)]
		Medal_Fun = 16,
		[ProtoEnum(Name="CopyMap2_Fun", Value=17)]
		CopyMap2_Fun = 17,
		[ProtoEnum(Name="Ranking_Fun", Value=18)]
		Ranking_Fun = 18,
		[ProtoEnum(Name="Passivity_Skill", Value=19)]
		Passivity_Skill = 19,
		[ProtoEnum(Name="Equipment_Star", Value=20)]
		Equipment_Star = 20,
		[ProtoEnum(Name="Team_Tower_Fun", Value=21)]
		Team_Tower_Fun = 21,
	}

    /// <summary>
    /// Numbering starts at 0, so Head is the default value, and each part from Head to FuHuoKing
    /// can be used directly as a zero-based index.
    /// </summary>
    [ProtoContract(Name = "EquipPart")] 
	public enum EquipPart
	{ 
		[ProtoEnum(Name="Head", Value=0)]
		Head = 0,
		[ProtoEnum(Name="Clothe", Value=1)]
		Clothe = 1,
		[ProtoEnum(Name="Belt", Value=2)]
		Belt = 2,
		[ProtoEnum(Name="LeftBracelet", Value=3)]
		LeftBracelet = 3,
		[ProtoEnum(Name="LeftRing", Value=4)]
		LeftRing = 4,
		[ProtoEnum(Name="Weapon", Value=5)]
		Weapon = 5,
		[ProtoEnum(Name="Assistant", Value=6)]
		Assistant = 6,
		[ProtoEnum(Name="RightRing", Value=7)]
		RightRing = 7,
		[ProtoEnum(Name="RightBracelet", Value=8)]
		RightBracelet = 8,
		[ProtoEnum(Name="Boot", Value=9)]
		Boot = 9,
		[ProtoEnum(Name="NeckLace", Value=10)]
		NeckLace = 10,
		[ProtoEnum(Name="Medal", Value=11)]
		Medal = 11,
		[ProtoEnum(Name="WingPart", Value=12)]
		WingPart = 12,
		[ProtoEnum(Name="MaBiKing", Value=13)]
		MaBiKing = 13,
		[ProtoEnum(Name="HuShenKing", Value=14)]
		HuShenKing = 14,
		[ProtoEnum(Name="FuHuoKing", Value=15)]
		FuHuoKing = 15,
		/// <summary>
		/// Length is 16, the number of parts from Head (0) to FuHuoKing (15), so it fits as the
		/// size of an array indexed by part.
		/// </summary>
		[ProtoEnum(Name="Length", Value=16)]
		Length = 16,
		/// <summary>
		/// Last slot the character panel shows (characterLeft); its slot list holds every part, as
		/// MainPlayerEquipChange refreshes any part.
		/// </summary>
		BodySpare2 = FuHuoKing,
	}
}
