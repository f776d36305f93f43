namespace CommonEnum
{
    #region Protobuf序列化
    using global::System;
    #if !NO_RUNTIME
    using global::ProtoBuf;
    #endif
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"Map_Type")]
    #endif
    public enum Map_Type
    {

        
        [global::ProtoBuf.ProtoEnum(Name=@"Map_Type_None", Value=0)]
        Map_Type_None = 0,
        
        [global::ProtoBuf.ProtoEnum(Name=@"World_Map", Value=1)]
        World_Map = 1,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Copy_Map", Value=2)]
        Copy_Map = 2,
        
        [global::ProtoBuf.ProtoEnum(Name=@"EX_Copy_Map", Value=3)]
        EX_Copy_Map = 3,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Guild_Copy_Map", Value=4)]
        Guild_Copy_Map = 4,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Dreamland_Map", Value=5)]
        Dreamland_Map = 5,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Tower", Value=6)]
        Tower = 6,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FightLand", Value=7)]
        FightLand = 7,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Feast", Value=8)]
        Feast = 8,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Fam", Value=9)]
        Fam = 9,
        
        [global::ProtoBuf.ProtoEnum(Name=@"KungFu", Value=10)]
        KungFu = 10,
        
        [global::ProtoBuf.ProtoEnum(Name=@"SandCityWar", Value=11)]
        SandCityWar = 11,
        
        [global::ProtoBuf.ProtoEnum(Name=@"ExorciseDemons", Value=12)]
        ExorciseDemons = 12,
        
        [global::ProtoBuf.ProtoEnum(Name=@"BraveTrials", Value=13)]
        BraveTrials = 13,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FamTreasure", Value=14)]
        FamTreasure = 14,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TeamTower", Value=15)]
        TeamTower = 15
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"NPC_State_Type")]
    #endif
    public enum NPC_State_Type
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"MainFeeder_CanReceived", Value=1)]
        MainFeeder_CanReceived = 1,
        
        [global::ProtoBuf.ProtoEnum(Name=@"MainFeeder_Completed", Value=2)]
        MainFeeder_Completed = 2,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Daily_CanReceived", Value=3)]
        Daily_CanReceived = 3,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Daily_Completed", Value=4)]
        Daily_Completed = 4,

        // TaskManager.GetNpcState names the same markers, which UI_Bind.SetState shows; Null shows none.
        Null = 0,
        Major_CanGet = MainFeeder_CanReceived,
        Major_CanComplete = MainFeeder_Completed,
        Daily_CanGet = Daily_CanReceived,
        Daily_CanComplete = Daily_Completed
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"PK_Model")]
    #endif
    public enum PK_Model
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"Peace_Model", Value=1)]
        Peace_Model = 1,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Troops_Model", Value=2)]
        Troops_Model = 2,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Faction_Model", Value=3)]
        Faction_Model = 3,
        
        [global::ProtoBuf.ProtoEnum(Name=@"All_Model", Value=4)]
        All_Model = 4,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Shane_Model", Value=5)]
        Shane_Model = 5
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"PlayerVariantType")]
    #endif
    public enum PlayerVariantType
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"QuickHp", Value=1)]
        QuickHp = 1,
        
        [global::ProtoBuf.ProtoEnum(Name=@"QuickMp", Value=2)]
        QuickMp = 2,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_1", Value=31)]
        PlayerVariant_Index_ItemBought_1 = 31,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_2", Value=32)]
        PlayerVariant_Index_ItemBought_2 = 32,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_3", Value=33)]
        PlayerVariant_Index_ItemBought_3 = 33,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_4", Value=34)]
        PlayerVariant_Index_ItemBought_4 = 34,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_5", Value=35)]
        PlayerVariant_Index_ItemBought_5 = 35,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_6", Value=36)]
        PlayerVariant_Index_ItemBought_6 = 36,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_7", Value=37)]
        PlayerVariant_Index_ItemBought_7 = 37,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_8", Value=38)]
        PlayerVariant_Index_ItemBought_8 = 38,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_ItemBought_9", Value=39)]
        PlayerVariant_Index_ItemBought_9 = 39,
        
        [global::ProtoBuf.ProtoEnum(Name=@"OnlineTime", Value=51)]
        OnlineTime = 51,
        
        [global::ProtoBuf.ProtoEnum(Name=@"OnlineState", Value=52)]
        OnlineState = 52,
        
        [global::ProtoBuf.ProtoEnum(Name=@"SignInState", Value=53)]
        SignInState = 53,
        
        [global::ProtoBuf.ProtoEnum(Name=@"SignInOrder", Value=54)]
        SignInOrder = 54,
        
        [global::ProtoBuf.ProtoEnum(Name=@"SerialSignInCount", Value=59)]
        SerialSignInCount = 59,
        
        [global::ProtoBuf.ProtoEnum(Name=@"SerialSignInAward", Value=60)]
        SerialSignInAward = 60,
        
        [global::ProtoBuf.ProtoEnum(Name=@"HonorKillToday", Value=13)]
        HonorKillToday = 13,
        
        [global::ProtoBuf.ProtoEnum(Name=@"HonorKillThisWeek", Value=14)]
        HonorKillThisWeek = 14,
        
        [global::ProtoBuf.ProtoEnum(Name=@"HonorKillTotal", Value=15)]
        HonorKillTotal = 15,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FeatsThisWeek", Value=16)]
        FeatsThisWeek = 16,
        
        [global::ProtoBuf.ProtoEnum(Name=@"HonorKillYesterday", Value=55)]
        HonorKillYesterday = 55,
        
        [global::ProtoBuf.ProtoEnum(Name=@"HonorKillLastWeek", Value=56)]
        HonorKillLastWeek = 56,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FeatsLastWeek", Value=57)]
        FeatsLastWeek = 57,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FeatsRankLastWeek", Value=58)]
        FeatsRankLastWeek = 58,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariantVipAward", Value=17)]
        PlayerVariantVipAward = 17,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_VipLevel_CanGet", Value=42)]
        PlayerVariant_Index_VipLevel_CanGet = 42,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_FistPay", Value=4)]
        PlayerVariant_Index_FistPay = 4,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_FistPay_Award", Value=5)]
        PlayerVariant_Index_FistPay_Award = 5,
        
        [global::ProtoBuf.ProtoEnum(Name=@"ExpBall_Small", Value=7)]
        ExpBall_Small = 7,
        
        [global::ProtoBuf.ProtoEnum(Name=@"ExpBall_Normal", Value=8)]
        ExpBall_Normal = 8,
        
        [global::ProtoBuf.ProtoEnum(Name=@"ExpBall_Big", Value=9)]
        ExpBall_Big = 9,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_Set1_ItemId", Value=18)]
        PlayerVariant_Index_Set1_ItemId = 18,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_Set1_Percent", Value=19)]
        PlayerVariant_Index_Set1_Percent = 19,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_Set2_ItemId", Value=20)]
        PlayerVariant_Index_Set2_ItemId = 20,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_Set2_Percent", Value=21)]
        PlayerVariant_Index_Set2_Percent = 21,
        
        [global::ProtoBuf.ProtoEnum(Name=@"OpenServer_LoginDay", Value=22)]
        OpenServer_LoginDay = 22,
        
        [global::ProtoBuf.ProtoEnum(Name=@"OpenServer_Award", Value=23)]
        OpenServer_Award = 23,
        
        [global::ProtoBuf.ProtoEnum(Name=@"OpenServer_Award_Level", Value=24)]
        OpenServer_Award_Level = 24,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Fighting_Award_State", Value=25)]
        Fighting_Award_State = 25,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Wing_Award_State", Value=26)]
        Wing_Award_State = 26,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Feast_Exp_Update", Value=27)]
        Feast_Exp_Update = 27,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Feast_Gold_Update", Value=28)]
        Feast_Gold_Update = 28,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Feast_Lottery", Value=29)]
        Feast_Lottery = 29,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Level_GiftPacks_Award_State", Value=40)]
        Level_GiftPacks_Award_State = 40,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Login_GiftPacks_DayNum", Value=61)]
        Login_GiftPacks_DayNum = 61,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Login_GiftPacks_Award_State", Value=62)]
        Login_GiftPacks_Award_State = 62,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_liveness", Value=68)]
        PlayerVariant_Index_liveness = 68,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PlayerVariant_Index_liveness_Award", Value=69)]
        PlayerVariant_Index_liveness_Award = 69,
        
        [global::ProtoBuf.ProtoEnum(Name=@"SinglePaycheckTotal_Num", Value=63)]
        SinglePaycheckTotal_Num = 63,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TotalExpend_Num", Value=64)]
        TotalExpend_Num = 64,
        
        [global::ProtoBuf.ProtoEnum(Name=@"SinglePaychek_State", Value=65)]
        SinglePaychek_State = 65,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TotalPaychek_State", Value=66)]
        TotalPaychek_State = 66,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TotalExpend_State", Value=67)]
        TotalExpend_State = 67,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Title_State", Value=44)]
        Title_State = 44,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PointCard_State", Value=70)]
        PointCard_State = 70,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TotalPaychek_Num", Value=71)]
        TotalPaychek_Num = 71,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TurntableCount_Num", Value=45)]
        TurntableCount_Num = 45,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TurntableCount_State", Value=72)]
        TurntableCount_State = 72,
        
        [global::ProtoBuf.ProtoEnum(Name=@"DailyPaychek_State0", Value=73)]
        DailyPaychek_State0 = 73,
        
        [global::ProtoBuf.ProtoEnum(Name=@"DailyPaychek_State1", Value=74)]
        DailyPaychek_State1 = 74,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Distinguished_guest", Value=75)]
        Distinguished_guest = 75,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Weixin_guanzhu", Value=76)]
        Weixin_guanzhu = 76,
        
        [global::ProtoBuf.ProtoEnum(Name=@"One_Pay", Value=77)]
        One_Pay = 77,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Login_day_Award", Value=46)]
        Login_day_Award = 46,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Login_days", Value=78)]
        Login_days = 78,
        
        [global::ProtoBuf.ProtoEnum(Name=@"LevelRanking_State", Value=79)]
        LevelRanking_State = 79,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FightingRanking_State", Value=80)]
        FightingRanking_State = 80,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FactionRanking_State", Value=81)]
        FactionRanking_State = 81,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WingRanking_State", Value=82)]
        WingRanking_State = 82,
        
        [global::ProtoBuf.ProtoEnum(Name=@"VipDiscount_State", Value=86)]
        VipDiscount_State = 86,
        
        [global::ProtoBuf.ProtoEnum(Name=@"GrowthFund_Buy", Value=83)]
        GrowthFund_Buy = 83,
        
        [global::ProtoBuf.ProtoEnum(Name=@"GrowthFund_State", Value=84)]
        GrowthFund_State = 84,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FuhuoKingTime", Value=48)]
        FuhuoKingTime = 48,
        
        [global::ProtoBuf.ProtoEnum(Name=@"ExpScrollUseCount", Value=49)]
        ExpScrollUseCount = 49,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Lottery_State", Value=88)]
        Lottery_State = 88,
        
        [global::ProtoBuf.ProtoEnum(Name=@"EveryDataBag", Value=50)]
        EveryDataBag = 50
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"Property_Type")]
    #endif
    public enum Property_Type
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"Name", Value=1)]
        Name = 1,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Level", Value=2)]
        Level = 2,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Career", Value=3)]
        Career = 3,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Sex", Value=4)]
        Sex = 4,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Exp", Value=5)]
        Exp = 5,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Hp", Value=6)]
        Hp = 6,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Mp", Value=7)]
        Mp = 7,
        
        [global::ProtoBuf.ProtoEnum(Name=@"BagGridNum", Value=8)]
        BagGridNum = 8,
        
        [global::ProtoBuf.ProtoEnum(Name=@"StateFlag", Value=9)]
        StateFlag = 9,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Pk", Value=10)]
        Pk = 10,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Coin", Value=11)]
        Coin = 11,
        
        [global::ProtoBuf.ProtoEnum(Name=@"BindCoin", Value=12)]
        BindCoin = 12,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Treasure", Value=13)]
        Treasure = 13,
        
        [global::ProtoBuf.ProtoEnum(Name=@"BindTreasure", Value=14)]
        BindTreasure = 14,
        
        [global::ProtoBuf.ProtoEnum(Name=@"PkState", Value=15)]
        PkState = 15,
        
        [global::ProtoBuf.ProtoEnum(Name=@"HpMax", Value=16)]
        HpMax = 16,
        
        [global::ProtoBuf.ProtoEnum(Name=@"MpMax", Value=17)]
        MpMax = 17,
        
        [global::ProtoBuf.ProtoEnum(Name=@"VipLevel", Value=18)]
        VipLevel = 18,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TotalTreasure", Value=19)]
        TotalTreasure = 19,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Speed", Value=20)]
        Speed = 20,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TitleId", Value=21)]
        TitleId = 21,
        
        [global::ProtoBuf.ProtoEnum(Name=@"LeagueId", Value=22)]
        LeagueId = 22,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FightPower", Value=23)]
        FightPower = 23,
        
        [global::ProtoBuf.ProtoEnum(Name=@"CampID", Value=24)]
        CampID = 24,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Honor", Value=25)]
        Honor = 25,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Feats", Value=26)]
        Feats = 26,
        
        [global::ProtoBuf.ProtoEnum(Name=@"MilitaryRank", Value=27)]
        MilitaryRank = 27,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Wing", Value=28)]
        Wing = 28,
        
        [global::ProtoBuf.ProtoEnum(Name=@"CopyMapDamage", Value=29)]
        CopyMapDamage = 29,
        
        [global::ProtoBuf.ProtoEnum(Name=@"EquipStart", Value=30)]
        EquipStart = 30,
        
        [global::ProtoBuf.ProtoEnum(Name=@"LeagueDevote", Value=31)]
        LeagueDevote = 31,
        
        [global::ProtoBuf.ProtoEnum(Name=@"LeagueRole", Value=33)]
        LeagueRole = 33,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TeamBuff", Value=34)]
        TeamBuff = 34
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"Sex_Type")]
    #endif
    public enum Sex_Type
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"Female", Value=0)]
        Female = 0,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Male", Value=1)]
        Male = 1
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"Task_Detail_Type")]
    #endif
    public enum Task_Detail_Type
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"Talk", Value=1)]
        Talk = 1,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Kill", Value=2)]
        Kill = 2,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Collection", Value=3)]
        Collection = 3,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Pick", Value=4)]
        Pick = 4,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Guide", Value=5)]
        Guide = 5,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Upgrade", Value=6)]
        Upgrade = 6,
        
        [global::ProtoBuf.ProtoEnum(Name=@"JoinCamp", Value=7)]
        JoinCamp = 7,
        
        [global::ProtoBuf.ProtoEnum(Name=@"LearnVoluntarySkill", Value=8)]
        LearnVoluntarySkill = 8,
        
        [global::ProtoBuf.ProtoEnum(Name=@"StrengthenEquipment", Value=9)]
        StrengthenEquipment = 9,
        
        [global::ProtoBuf.ProtoEnum(Name=@"ScenarioCopy", Value=10)]
        ScenarioCopy = 10,
        
        [global::ProtoBuf.ProtoEnum(Name=@"RefineEquipment", Value=11)]
        RefineEquipment = 11,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Arena", Value=12)]
        Arena = 12,
        
        [global::ProtoBuf.ProtoEnum(Name=@"SyntheticGem", Value=13)]
        SyntheticGem = 13,
        
        [global::ProtoBuf.ProtoEnum(Name=@"MosaicGem", Value=14)]
        MosaicGem = 14,
        
        [global::ProtoBuf.ProtoEnum(Name=@"LearnPassiveSkill", Value=15)]
        LearnPassiveSkill = 15,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FinishDailyTask", Value=16)]
        FinishDailyTask = 16,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TrainingWing", Value=17)]
        TrainingWing = 17,
        
        [global::ProtoBuf.ProtoEnum(Name=@"ExpCopy", Value=18)]
        ExpCopy = 18,
        
        [global::ProtoBuf.ProtoEnum(Name=@"CityOfSky", Value=19)]
        CityOfSky = 19,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Dreamland", Value=20)]
        Dreamland = 20,
        
        [global::ProtoBuf.ProtoEnum(Name=@"UnknownDarkTemple", Value=21)]
        UnknownDarkTemple = 21,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Boss", Value=22)]
        Boss = 22,
        
        [global::ProtoBuf.ProtoEnum(Name=@"ClimbTheTower", Value=23)]
        ClimbTheTower = 23,
        
        [global::ProtoBuf.ProtoEnum(Name=@"JoinFaction", Value=24)]
        JoinFaction = 24,
        
        [global::ProtoBuf.ProtoEnum(Name=@"TurnItemIn", Value=25)]
        TurnItemIn = 25,
        
        [global::ProtoBuf.ProtoEnum(Name=@"EquipmentKit", Value=26)]
        EquipmentKit = 26
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"Task_Second_Type")]
    #endif
    public enum Task_Second_Type
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"NoramlMain", Value=1)]
        NoramlMain = 1,
        
        [global::ProtoBuf.ProtoEnum(Name=@"NoramlFeeder", Value=2)]
        NoramlFeeder = 2,
        
        [global::ProtoBuf.ProtoEnum(Name=@"NoramlDaily", Value=3)]
        NoramlDaily = 3,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FactionUsual", Value=4)]
        FactionUsual = 4,
        
        [global::ProtoBuf.ProtoEnum(Name=@"FactionLoop", Value=5)]
        FactionLoop = 5,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Offer", Value=6)]
        Offer = 6,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Stuff", Value=7)]
        Stuff = 7
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"Task_Type")]
    #endif
    public enum Task_Type
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"Main", Value=1)]
        Main = 1,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Feeder", Value=2)]
        Feeder = 2,
        
        [global::ProtoBuf.ProtoEnum(Name=@"Daily", Value=3)]
        Daily = 3
    }
  
    #if !NO_RUNTIME
    [global::ProtoBuf.ProtoContract(Name=@"WorldVariantType")]
    #endif
    public enum WorldVariantType
    {
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_1", Value=21)]
        WorldVariant_Index_Shop_Limit_1 = 21,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_2", Value=22)]
        WorldVariant_Index_Shop_Limit_2 = 22,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_3", Value=23)]
        WorldVariant_Index_Shop_Limit_3 = 23,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_4", Value=24)]
        WorldVariant_Index_Shop_Limit_4 = 24,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_5", Value=25)]
        WorldVariant_Index_Shop_Limit_5 = 25,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_6", Value=26)]
        WorldVariant_Index_Shop_Limit_6 = 26,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_7", Value=27)]
        WorldVariant_Index_Shop_Limit_7 = 27,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_8", Value=28)]
        WorldVariant_Index_Shop_Limit_8 = 28,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_9", Value=29)]
        WorldVariant_Index_Shop_Limit_9 = 29,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Shop_Limit_TimeStamp", Value=9)]
        WorldVariant_Index_Shop_Limit_TimeStamp = 9,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Time", Value=10)]
        WorldVariant_Index_OpenServer_Time = 10,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit1", Value=11)]
        WorldVariant_Index_OpenServer_Level_Award_Limit1 = 11,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit2", Value=12)]
        WorldVariant_Index_OpenServer_Level_Award_Limit2 = 12,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit3", Value=13)]
        WorldVariant_Index_OpenServer_Level_Award_Limit3 = 13,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit4", Value=14)]
        WorldVariant_Index_OpenServer_Level_Award_Limit4 = 14,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit5", Value=15)]
        WorldVariant_Index_OpenServer_Level_Award_Limit5 = 15,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit6", Value=16)]
        WorldVariant_Index_OpenServer_Level_Award_Limit6 = 16,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit7", Value=17)]
        WorldVariant_Index_OpenServer_Level_Award_Limit7 = 17,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit8", Value=18)]
        WorldVariant_Index_OpenServer_Level_Award_Limit8 = 18,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_OpenServer_Level_Award_Limit9", Value=19)]
        WorldVariant_Index_OpenServer_Level_Award_Limit9 = 19,
        
        [global::ProtoBuf.ProtoEnum(Name=@"WorldVariant_Index_Level_Limit", Value=31)]
        WorldVariant_Index_Level_Limit = 31
    }

    #endregion    
}
