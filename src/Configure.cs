/// <summary>
/// Loads the table managers named in LoadConfigure from one location. It takes each manager's
/// shared object through SingleInstance&lt;T&gt;.instance and calls LoadFile on it with the same
/// path, one after another in the written order. The managers shown in this document keep their
/// rows in a dictionary keyed by GetKey, and their Load clears that dictionary before reading, so
/// reading a table again replaces its rows rather than adding to them. No exception is caught here,
/// so the first load that throws ends the method, and the managers after it in the list are not
/// loaded by that call.
/// </summary>
class Configure
{
    /// <summary>
    /// path is used only as the single argument to string.Format("{0}", path), which returns the
    /// same text for a non-null string. Nothing is appended per table, so every manager receives an
    /// identical string.
    /// </summary>
    public static void LoadConfigure(string path)
    {
        // The order of these calls matters only when something throws, because it decides which
        // tables have already been loaded at that point and which are skipped.
        SingleInstance.SingleInstance<Arena_robotDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<ArenaDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<AuctionDefManager>.instance.LoadFile(string.Format("{0}", path));
        // BoxDefManager.Load reads records until the stream position equals its length. A file
        // that ends partway through a record makes a read throw EndOfStreamException, and that
        // stops every load listed after this one.
        SingleInstance.SingleInstance<BoxDefManager>.instance.LoadFile(string.Format("{0}", path));
        // BuffDefManager.instance returns the same SingleInstance<BuffDefManager>.instance used
        // here. The static instance properties of the CallBossDef, Copy_infoDef, Daily_goalDef and
        // DefaultSkillDef managers likewise return the objects loaded in this method.
        SingleInstance.SingleInstance<BuffDefManager>.instance.LoadFile(string.Format("{0}", path));
        // CallBossDefManager keys its rows by m_itemid, so two rows for the same item make
        // Dictionary.Add throw during this call.
        SingleInstance.SingleInstance<CallBossDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<CampDefManager>.instance.LoadFile(string.Format("{0}", path));
        // Change_targetDefManager keys its rows by m_sceneid, so its file must hold at most one
        // row per scene or this call throws.
        SingleInstance.SingleInstance<Change_targetDefManager>.instance.LoadFile(string.Format("{0}", path));
        // Each shown manager sets m_path to its own table name in its constructor, while this
        // method passes every manager the same path. Whatever tells the tables apart therefore
        // comes from the manager, not from this argument.
        SingleInstance.SingleInstance<Copy_infoDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Daily_goalDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<DefaultSkillDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<DonationDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<DreamlandDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Equip_rand_prop_goldDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<EquipattributeDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<EquipmentDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Equip_boxDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Equip_recoverDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Equip_rand_propDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Equip_starDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<FashionDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<FirstPayPrizeDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<GetpathDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<GiftDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<GlobalVariableDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Gold_stoneDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<GuideDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Honor_killDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<IllwealthactiveDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<IntegralturntableDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<ItemDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<ItemTransferDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<KeywordDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Kilo_towerDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<LanguageDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<LeagueDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<LeagueShopRefreshTimeDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<League_auctionDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<LeagueshopforsellDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<League_wareHouseDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<League_skillDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<LeagueBuildingDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<LeaguebossDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<League_cjgDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Liveness_awardDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<LuckupgradeDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<MakeStrongDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<MapDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<MapconfigDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<MedalDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Military_rankDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<MonsterdropDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<MusicDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<NpcDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<OfflineExpDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<OnlineActivityDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<PayDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<PetDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<PkDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<PlayerExpDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<PlayerPropertyDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<PlayerdropDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<RecastDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<SandcastleDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<ShabakeDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<SignInActivityDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<SkillDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<SpecialunlockDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<SpriteDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<StoneDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Strength_costDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Suit_propsDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<System_stringDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<Task_kdDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<TaskDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<TeamCopyDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<TitleDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<TransdoorsDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<TrapDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<UnlockTipsDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<UnlockDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<VipDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<WingDefManager>.instance.LoadFile(string.Format("{0}", path));
        SingleInstance.SingleInstance<WorldBossDefManager>.instance.LoadFile(string.Format("{0}", path));
        // This is the last load. Once it returns, every manager above has been given the path, and
        // GetDataByID on the shown managers returns null for any id their file did not contain.
        SingleInstance.SingleInstance<XilianDefManager>.instance.LoadFile(string.Format("{0}", path));
    }
}
