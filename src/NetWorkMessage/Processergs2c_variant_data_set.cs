/*
 * Applies a batch of server-synchronised variables to client state. With variant_type 1, each
 * entry's index is read as a PlayerVariantType; with 2, it is read as a WorldVariantType; any
 * other type is only logged. Each entry's value is written to a matching field or passed to a
 * setter on one of the game's singleton managers (settings, activities, sign-in, camp, mall, VIP,
 * daily and high-award data), and some cases also raise UI events. Entries are applied in list
 * order, and an index with no case is skipped without effect.
 */
using UnityEngine;

// issue id: 20001;
// issue des: 同步玩家属性数据

namespace NetWorkMessage
{
	/// <summary>
	/// ProcesserBase is closed over the gs2c_variant_data_set message and this class. process reads
	/// the decoded message from m_ProtoObj, where every variant_list entry carries an index and a
	/// value.
	/// </summary>
	public class Processergs2c_variant_data_set : ProcesserBase<ProtoNetWorkMessage.gs2c_variant_data_set, Processergs2c_variant_data_set>
	{
        public const int ID = 20001;
        public Processergs2c_variant_data_set()
        {
        }
		/// <summary>
		/// Both branches walk variant_list from first to last and handle each entry on its own. For
		/// cases that assign a field directly, a repeated index in one message leaves the later
		/// value. An empty list leaves only the header log.
		/// </summary>
		public override void process()
        {
            // The header log records only the message name and variant_type, joined with no
            // separator, so type 1 appears as "...variant_type1". The entries themselves are
            // logged one by one further down.
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, string.Concat(m_ProtoObj.GetType().Name, ": m_ProtoObj.variant_type", m_ProtoObj.variant_type), true);
            // Type 1 carries per-player values keyed by PlayerVariantType. Type 2, further down,
            // carries world values keyed by WorldVariantType. Any other type changes nothing.
            if (m_ProtoObj.variant_type == 1)
            {
                for (int i = 0; i < m_ProtoObj.variant_list.Count; i++)
                {
                    // Every entry is logged before dispatch, including entries whose index has no
                    // case below. The log can therefore show values that the switch ignores.
                    UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, string.Concat("========= m_ProtoObj.variant_list[i].index", m_ProtoObj.variant_list[i].index, "    m_ProtoObj.variant_list[i].value  ", m_ProtoObj.variant_list[i].value, "=============="), true);

                    // Casting the index to the enum never fails in C#, even for a number with no
                    // named member. Such an index matches no case and, because there is no default
                    // branch, is skipped.
                    switch ((CommonEnum.PlayerVariantType)m_ProtoObj.variant_list[i].index)
                    {
                        // QuickHp fills settingData.QuickKeyOne and QuickMp fills QuickKeyTwo. No
                        // UI event is raised for either here, unlike the mall and daily cases.
                        case CommonEnum.PlayerVariantType.QuickHp:
                            {
                                SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        case CommonEnum.PlayerVariantType.QuickMp:
                            {
                                SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        // Online time and online-reward state go to ActivityManager through
                        // separate setters. This handler raises no event for them itself.
                        case CommonEnum.PlayerVariantType.OnlineTime:
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetOnlineTime(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        case CommonEnum.PlayerVariantType.OnlineState:
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetOnlinePrizeState(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        // The four sign-in values (state, order, serial day count and serial award
                        // state) are each handed to SIDM through their own method. Each is applied
                        // as soon as its entry is reached, so their relative order follows
                        // variant_list.
                        case CommonEnum.PlayerVariantType.SignInState:
                            {
                                SingleInstance.SingleInstance<SIDM>.instance.InitSignIn(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        case CommonEnum.PlayerVariantType.SignInOrder:
                            {
                                SingleInstance.SingleInstance<SIDM>.instance.SetOrder(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        case CommonEnum.PlayerVariantType.SerialSignInCount:
                            {
                                SingleInstance.SingleInstance<SIDM>.instance.SetSerialDays(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        case CommonEnum.PlayerVariantType.SerialSignInAward:
                            {
                                SingleInstance.SingleInstance<SIDM>.instance.InitSerialState(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        // The honor kill counters for today, yesterday, this week, last week and
                        // in total are written straight into CampManager fields, with no setter or
                        // event. The same index twice in one batch therefore keeps the later
                        // value.
                        case CommonEnum.PlayerVariantType.HonorKillToday:
                            {
                                SingleInstance.SingleInstance<CampManager>.instance.m_todayKill = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        case CommonEnum.PlayerVariantType.HonorKillYesterday:
                            {
                                SingleInstance.SingleInstance<CampManager>.instance.m_yesterdayKill = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        case CommonEnum.PlayerVariantType.HonorKillThisWeek:
                            {
                                SingleInstance.SingleInstance<CampManager>.instance.m_thisWeekKill = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        case CommonEnum.PlayerVariantType.HonorKillLastWeek:
                            {
                                SingleInstance.SingleInstance<CampManager>.instance.m_lastWeekKill = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        case CommonEnum.PlayerVariantType.HonorKillTotal:
                            {
                                SingleInstance.SingleInstance<CampManager>.instance.m_totalKill = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        // The feats entries also assign CampManager fields directly. Last week's
                        // feats rank lands in m_honorRank, and this week's and last week's feats
                        // go to m_thisWeekHonor and m_lastWeekHonor.
                        case CommonEnum.PlayerVariantType.FeatsRankLastWeek:
                            {
                                SingleInstance.SingleInstance<CampManager>.instance.m_honorRank = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        case CommonEnum.PlayerVariantType.FeatsThisWeek:
                            {
                                SingleInstance.SingleInstance<CampManager>.instance.m_thisWeekHonor = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        case CommonEnum.PlayerVariantType.FeatsLastWeek:
                            {
                                SingleInstance.SingleInstance<CampManager>.instance.m_lastWeekHonor = m_ProtoObj.variant_list[i].value;
                                break;
                            }
                        // All nine bought-count indexes share one body, which turns the index into
                        // a mall slot by subtracting 31; for example, an index of 33 becomes slot
                        // 2. Mall_Ref is raised once per such entry, so a batch holding five
                        // bought entries refreshes the mall five times.
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_1:
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_2:
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_3:
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_4:
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_5:
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_6:
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_7:
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_8:
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_ItemBought_9:
                            {
                                // The count is handed to MallManager before Mall_Ref is raised, so
                                // a handler that reads the mall during the event already sees the
                                // change.
                                SingleInstance.SingleInstance<MallManager>.instance.SetBoughtNumberChange(m_ProtoObj.variant_list[i].index - 31, m_ProtoObj.variant_list[i].value);
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Mall_Ref);
                            }
                            break;
                        // PlayerVariantVipAward feeds InitGetAward and VipLevel_CanGet feeds
                        // InitGetDailyAward. The two first-pay indexes feed
                        // RefshPayListFirstSingle and SetFirstPayAward, all on VIPHelper.
                        case CommonEnum.PlayerVariantType.PlayerVariantVipAward:
                            {
                                SingleInstance.SingleInstance<VIPHelper>.instance.InitGetAward(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_VipLevel_CanGet:
                            {
                                SingleInstance.SingleInstance<VIPHelper>.instance.InitGetDailyAward(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_FistPay:
                            {
                                SingleInstance.SingleInstance<VIPHelper>.instance.RefshPayListFirstSingle(m_ProtoObj.variant_list[i].value);
                                break;
                            }
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_FistPay_Award:
                            {
                                SingleInstance.SingleInstance<VIPHelper>.instance.SetFirstPayAward(m_ProtoObj.variant_list[i].value);
                            }
                            break;

                        // The Set1 pair fills DrinkHpId and HpLine on settingData, and the Set2
                        // pair fills DrinkMpId and MpLine. Each id and its line arrive as separate
                        // entries, so one can be updated without the other.
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_Set1_ItemId:
                            {
                                //item id
                                SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.DrinkHpId = m_ProtoObj.variant_list[i].value;
                            }
                            break;
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_Set1_Percent:
                            {
                                //百分比
                                SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.HpLine = m_ProtoObj.variant_list[i].value;
                            }
                            break;
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_Set2_ItemId:
                            {
                                //item id
                                SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.DrinkMpId = m_ProtoObj.variant_list[i].value;
                            }
                            break;
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_Set2_Percent:
                            {
                                //百分比
                                SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.MpLine = m_ProtoObj.variant_list[i].value;
                            }
                            break;
                        // The open-server login day count and the open-server award and
                        // level-award flags each go to their own ActivityManager setter. None of
                        // these cases raises a UI event here.
                        case CommonEnum.PlayerVariantType.OpenServer_LoginDay:
                            {
                                //开服内登录天数
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetNewServiceState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.OpenServer_Award:
                            {
                                //开服领取标记
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetNewServicePrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.OpenServer_Award_Level:
                            {
                                //开服等级领取标记
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetUpgradeLevelPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        // Fighting and wing reward states follow the same pattern: the raw value
                        // is passed to an ActivityManager setter.
                        case CommonEnum.PlayerVariantType.Fighting_Award_State:
                            {
                                //战力标记
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetFightingPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.Wing_Award_State:
                            {
                                //羽翼标记 
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetWingPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        // Feast exp is stored only when the Feast activity exists and is a
                        // FeastActivityData. Otherwise the as cast yields null, and both the value
                        // and the FeastExpUpdate event are dropped.
                        case CommonEnum.PlayerVariantType.Feast_Exp_Update:
                            {
                                //抽奖经验
                                FeastActivityData feastDataEx1 = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Feast) as FeastActivityData;
                                if (feastDataEx1 != null)
                                {
                                    feastDataEx1.exp = m_ProtoObj.variant_list[i].value;
                                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FeastExpUpdate);
                                }
                            }
                            break;
                        // The same guard as the exp case applies: gold is written onto the Feast
                        // activity, and FeastGoldUpdate is raised, only when that activity is
                        // present as FeastActivityData.
                        case CommonEnum.PlayerVariantType.Feast_Gold_Update:
                            {
                                //元宝进度
                                FeastActivityData feastDataEx2 = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Feast) as FeastActivityData;
                                if (feastDataEx2 != null)
                                {
                                    feastDataEx2.gold = m_ProtoObj.variant_list[i].value;
                                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FeastGoldUpdate);
                                }
                            }
                            break;
                        // Level and login gift-pack values go to three ActivityManager setters:
                        // the level gift prize state, the login day count and the login gift prize
                        // state.
                        case CommonEnum.PlayerVariantType.Level_GiftPacks_Award_State:
                            {
                                //等级特惠
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetLevelGiftPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.Login_GiftPacks_DayNum:
                            {
                                //进服登录天数
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetLoginGiftState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.Login_GiftPacks_Award_State:
                            {
                                // 进服特惠 
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetLoginGiftPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        // m_livenessNow is set before either event is raised, so a handler that
                        // reads it during Ref_DailyList or Ref_DailyRemind sees the new value.
                        // Ref_DailyRemind is always raised with false.
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_liveness:
                            { //活跃度
                                SingleInstance.SingleInstance<DailyManager>.instance.m_livenessNow = m_ProtoObj.variant_list[i].value;
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Ref_DailyList);
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.Ref_DailyRemind, false);
                            }
                            break;
                        // The award-state case sets m_livenessAward and raises the same two events
                        // as the liveness case, but with Ref_DailyRemind first.
                        case CommonEnum.PlayerVariantType.PlayerVariant_Index_liveness_Award:
                            {//活跃度领取状态
                                SingleInstance.SingleInstance<DailyManager>.instance.m_livenessAward = m_ProtoObj.variant_list[i].value;
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.Ref_DailyRemind, false);
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Ref_DailyList);
                            }
                            break;
                        // The single-payment total, TotalExpend_Num and the single-payment prize
                        // state each pass straight to an ActivityManager setter. Unlike the
                        // total-pay prize state below, none of them checks whether an activity is
                        // open.
                        case CommonEnum.PlayerVariantType.SinglePaycheckTotal_Num://充值金额
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetSinglePaycheckState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.TotalExpend_Num://消耗钻石数量
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetTotalExpendState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.SinglePaychek_State://单笔奖励
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetSinglePaycheckPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        // One total-pay prize value feeds up to two activities. TotalPaycheck and
                        // DailyTotalPaycheck each receive it only if that activity exists and its
                        // state is Open, so both, one or neither may be updated.
                        case CommonEnum.PlayerVariantType.TotalPaychek_State://累充奖励
                            {
                                ActivityDataBase activityDataTotalPaycheck = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.TotalPaycheck);
                                if (activityDataTotalPaycheck != null && activityDataTotalPaycheck.state == ActivityState_Type.Open)
                                {
                                    SingleInstance.SingleInstance<ActivityManager>.instance.SetTotalPaycheckPrizeState(m_ProtoObj.variant_list[i].value);
                                }

                                ActivityDataBase activityDataDailyTotalPaycheck = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.DailyTotalPaycheck);
                                if (activityDataDailyTotalPaycheck != null && activityDataDailyTotalPaycheck.state == ActivityState_Type.Open)
                                {
                                    SingleInstance.SingleInstance<ActivityManager>.instance.SetDailyTotalPaycheckPrizeState(m_ProtoObj.variant_list[i].value);
                                }
                                   
                            }
                            break;
                        // The total-expend, title and point-card prize states go straight to their
                        // ActivityManager setters, without the open-state check used just above.
                        case CommonEnum.PlayerVariantType.TotalExpend_State://累消奖励
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetTotalExpendPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.Title_State://兑换称号
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetTitlePrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.PointCard_State://点卡
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetPointCardPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        // The total paid amount is handed to CheckByTotalPaycheck rather than to a
                        // Set method. The turntable count and its prize state follow, each with
                        // its own setter.
                        case CommonEnum.PlayerVariantType.TotalPaychek_Num://累计充值数量
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.CheckByTotalPaycheck(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.TurntableCount_Num:
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetTurntableCountState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.TurntableCount_State:
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetTurntableCountPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        // DailyPaychek_State0 feeds SetDailyPaycheckState, and DailyPaychek_State1
                        // feeds SetDailyPaycheckPrizeState.
                        case CommonEnum.PlayerVariantType.DailyPaychek_State0:
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetDailyPaycheckState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                            
                        case CommonEnum.PlayerVariantType.DailyPaychek_State1:
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetDailyPaycheckPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
						// guestState is assigned before InitVIPGuest runs with the same value, so
						// that method already finds the stored state if it reads guestState.
						case CommonEnum.PlayerVariantType.Distinguished_guest://尊贵礼包
						{
							SingleInstance.SingleInstance<VIPHelper>.instance.guestState = m_ProtoObj.variant_list[i].value;
							SingleInstance.SingleInstance<VIPHelper>.instance.InitVIPGuest(m_ProtoObj.variant_list[i].value);
							break;
						}
						// The follow-gift value goes to FollowManager and the one-pay value
						// becomes OnePayData.Bought. Neither raises an event here.
						case CommonEnum.PlayerVariantType.Weixin_guanzhu://微信关注礼包
						{
							SingleInstance.SingleInstance<FollowManager>.instance.SetWeChatState(m_ProtoObj.variant_list[i].value);
							break;
						}
						case CommonEnum.PlayerVariantType.One_Pay:
						{
							SingleInstance.SingleInstance<OnePayData>.instance.Bought = m_ProtoObj.variant_list[i].value;
							break;
						}
                        // 经验石使用次数
                        case CommonEnum.PlayerVariantType.ExpBall_Small:
                        {
                            // The small, normal and big exp-ball counts fill slots 0, 1 and 2 of
                            // m_expballUseCount. The array must have at least three slots, or
                            // these writes throw IndexOutOfRangeException.
                            SingleInstance.SingleInstance<GameGlobalData>.instance.m_expballUseCount[0] = m_ProtoObj.variant_list[i].value;
                            break;
                        }
                        case CommonEnum.PlayerVariantType.ExpBall_Normal:
                        {
                            SingleInstance.SingleInstance<GameGlobalData>.instance.m_expballUseCount[1] = m_ProtoObj.variant_list[i].value;
                            break;
                        }
                        case CommonEnum.PlayerVariantType.ExpBall_Big:
                        {
                            SingleInstance.SingleInstance<GameGlobalData>.instance.m_expballUseCount[2] = m_ProtoObj.variant_list[i].value;
                            break;
                        }
                        // SetRewardsIds runs before SetAwardsState, and the award state is set
                        // before the four HighAwards events fire. The last event carries
                        // HighAwardsManager.m_day as it stands at that moment, not this entry's
                        // value.
                        case CommonEnum.PlayerVariantType.Login_day_Award:
                        {
                            SingleInstance.SingleInstance<HighAwardsManager>.instance.SetRewardsIds();
                            SingleInstance.SingleInstance<HighAwardsManager>.instance.SetAwardsState(m_ProtoObj.variant_list[i].value);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_RefreshLabInfo);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_State);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_Reminder);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.HighAwards_RefreshInfo, SingleInstance.SingleInstance<HighAwardsManager>.instance.m_day);
                        }
                            break;
                        // Login_days also calls SetRewardsIds first and then SetDay. It sends the
                        // entry's own value with HighAwards_RefreshInfo instead of reading m_day
                        // back.
                        case CommonEnum.PlayerVariantType.Login_days:
                        {
                            SingleInstance.SingleInstance<HighAwardsManager>.instance.SetRewardsIds();
                            SingleInstance.SingleInstance<HighAwardsManager>.instance.SetDay(m_ProtoObj.variant_list[i].value);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.HighAwards_RefreshInfo, m_ProtoObj.variant_list[i].value);
                        }
                            break;
                        // The four ranking reward states, for level, fighting, faction and wing,
                        // each go to a matching ActivityManager setter.
                        case CommonEnum.PlayerVariantType.LevelRanking_State://33玩家等级排行奖励领取状态
                        {
                            SingleInstance.SingleInstance<ActivityManager>.instance.SetLevelRankingState(m_ProtoObj.variant_list[i].value);
                        }
                            break;
                        case CommonEnum.PlayerVariantType.FightingRanking_State://34玩家战力排行奖励领取状态
                        {
                            SingleInstance.SingleInstance<ActivityManager>.instance.SetFightingRankingState(m_ProtoObj.variant_list[i].value);
                        }
                            break;
                        case CommonEnum.PlayerVariantType.FactionRanking_State://35玩家阵营排行奖励领取状态
                        {
                            SingleInstance.SingleInstance<ActivityManager>.instance.SetFactionRankingState(m_ProtoObj.variant_list[i].value);
                        }
                            break;
                        case CommonEnum.PlayerVariantType.WingRanking_State://36玩家羽翼排行奖励领取状态
                        {
                            SingleInstance.SingleInstance<ActivityManager>.instance.SetWingRankingState(m_ProtoObj.variant_list[i].value);
                        }
                            break;
                        // The VIP discount prize state, growth-fund purchase state and growth-fund
                        // prize state are likewise passed through unchanged.
                        case CommonEnum.PlayerVariantType.VipDiscount_State://37 vip折扣领取状态
                        {
                            SingleInstance.SingleInstance<ActivityManager>.instance.SetVipDiscountPrizeState(m_ProtoObj.variant_list[i].value);
                        }
                            break;
                        case CommonEnum.PlayerVariantType.GrowthFund_Buy://38 成长基金购买状态
                        {
                            SingleInstance.SingleInstance<ActivityManager>.instance.SetGrowthFundIsBuy(m_ProtoObj.variant_list[i].value);                            
                        }
                            break;
                        case CommonEnum.PlayerVariantType.GrowthFund_State://39成长基金领取状态
                        {
                            SingleInstance.SingleInstance<ActivityManager>.instance.SetGrowthFundtPrizeState(m_ProtoObj.variant_list[i].value);
                        }
                            break;
                        case CommonEnum.PlayerVariantType.Feast_Lottery:
                            break;
                        // EveryDataBag and Lottery_State pass the value to EveryDataPrizeState and
                        // SetLotteryPrizeState.
                        case CommonEnum.PlayerVariantType.EveryDataBag:
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.EveryDataPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                            break;
                        case CommonEnum.PlayerVariantType.Lottery_State:
                            {
                                SingleInstance.SingleInstance<ActivityManager>.instance.SetLotteryPrizeState(m_ProtoObj.variant_list[i].value);
                            }
                        break;
                        // FuhuoKingTime is written to WinMain, which is reached through
                        // MonoSingleInstanceDontDestroy rather than the plain SingleInstance used
                        // for every other target.
                        case CommonEnum.PlayerVariantType.FuhuoKingTime:
                        {
                            SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.KingServerTime = m_ProtoObj.variant_list[i].value;
                        }
                            break;
                        // ExpScrollUseCount is stored on Helpers, the same singleton the world
                        // branch uses for the server level limit.
                        case CommonEnum.PlayerVariantType.ExpScrollUseCount:
                        {
                            SingleInstance.SingleInstance<Helpers>.instance.ExpScrollUseCount = m_ProtoObj.variant_list[i].value;
                        }
                        break;
                       
                    }
                }
            }
            else if (m_ProtoObj.variant_type == 2)
            {
                for (int i = 0; i < m_ProtoObj.variant_list.Count; i++)
				{
                    switch ((CommonEnum.WorldVariantType)m_ProtoObj.variant_list[i].index)
                    {
                        // The nine world shop-limit indexes map to a mall slot by subtracting 21;
                        // for example, index 24 becomes slot 3. Each such entry raises Mall_Ref
                        // once after the limit is set.
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_1:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_2:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_3:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_4:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_5:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_6:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_7:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_8:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_9:
                        {
                                SingleInstance.SingleInstance<MallManager>.instance.SetWorldLimitChange(m_ProtoObj.variant_list[i].index - 21, m_ProtoObj.variant_list[i].value);
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Mall_Ref);
                        }
                        break;
                        // One timestamp is copied to both MallManager.m_time and
                        // HighAwardsManager.m_time, so the two managers hold the same value after
                        // this entry.
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Shop_Limit_TimeStamp:
                        {
                            SingleInstance.SingleInstance<MallManager>.instance.m_time = m_ProtoObj.variant_list[i].value;
                            SingleInstance.SingleInstance<HighAwardsManager>.instance.m_time = m_ProtoObj.variant_list[i].value;
                        }
                        break;
                        // The server opening time goes to ActivityManager through
                        // SetOpenServerTime.
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Time:
                        {
                            SingleInstance.SingleInstance<ActivityManager>.instance.SetOpenServerTime(m_ProtoObj.variant_list[i].value);
                        }
                        break;
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit1:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit2:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit3:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit4:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit5:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit6:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit7:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit8:
                        case CommonEnum.WorldVariantType.WorldVariant_Index_OpenServer_Level_Award_Limit9:
                            {
                            }
                            break;
                        // curServerLvLimit is set before ServerLVLimit is raised, so a handler
                        // that reads the field during the event sees the new limit.
                        case CommonEnum.WorldVariantType.WorldVariant_Index_Level_Limit:
                            {
                                SingleInstance.SingleInstance<Helpers>.instance.curServerLvLimit = m_ProtoObj.variant_list[i].value;

                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ServerLVLimit);
                            }
                            break;
                    }
                }
            }
        }
	}
}
