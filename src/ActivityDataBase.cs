/// <summary>
/// Wraps one ActivityDef config record as a runtime activity. The constructor copies the id and the
/// localized name, time and content text once. Tab type, detail type, order, level and map id are
/// read from the def on every access and give 0 when the def is null. The static Build method picks
/// a concrete subclass from the def's detail type and returns null when it cannot make one. State
/// and reminder are plain settable fields that start as Close and false. The lifecycle hooks
/// WillOpen, Open, Close and OnDestroy, and the isShow property, do nothing here, so only a
/// subclass override gives them behaviour.
/// </summary>
public class ActivityDataBase
{
	/// <summary>
	/// Assigned only when the def is non-null, so an object built from a null def reports id 0.
	/// </summary>
	public int id { get{ return m_id; } }

	/// <summary>
	/// Returns the name as localized once in the constructor, so later language changes are not
	/// picked up; empty string for a null def.
	/// </summary>
	public string name
	{
	    get 
	    {
	        return qv; 
	    }
	}
    public ActivityTab_Type tabType
    {
        get
        {
            // A null def maps to the tab enum member whose value is 0, whatever that member is
            // named.
            return (ActivityTab_Type)(m_def == null ? 0 : m_def.m_type);
        }
    }
    public Activity_Type type 
	{ 
        get
        {
            // This is the same def field that Build switches on, so for any object Build returns,
            // this matches the subclass chosen.
            return (Activity_Type)(m_def == null ? 0 : m_def.m_detailType);
        }
    }
    public ActivityPanel_Type panelType
    {
        get
        {
            // Nothing in this class assigns m_panelType, so this returns the enum's zero value
            // unless a derived class sets it.
            return m_panelType;
        }
    }
    public int order
    {
        get
        {
            return m_def == null ? 0 : m_def.m_order;
        }
    }
    public int level
    {
        get
        {
            return m_def == null ? 0 : m_def.m_level;
        }
    }
    public string activityTime { get { return m_activityTime; } }
    /// <summary>
    /// Turns each literal two-character "/n" in the config text into a real newline, e.g. "Win
    /// 3/nGet gold" becomes two lines; localization happened once in the constructor.
    /// </summary>
    public string content { get { return m_content.Replace("/n","\n"); } }
    /// <summary>
    /// Unlike the other def-backed members this reads m_def with no null guard, so it needs a
    /// non-null def; it also localizes on every read instead of caching.
    /// </summary>
    public string details { get { return Helpers.Language(m_def.m_details).Replace("/n","\n"); } }
	public int mapId { get{ return m_def == null ? 0 : m_def.m_mapId; } }

    /// <summary>
    /// The base answer is false; a subclass overrides this to report that the activity should be
    /// shown.
    /// </summary>
    public virtual bool isShow
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Starts as Close and is set from outside; this class never changes it itself.
    /// </summary>
    public ActivityState_Type state 
    { 
        get
        {
            return m_state;
        }
        set
        {
            m_state = value;
        }
    }

    public bool reminder
    {
        get
        {
            return m_reminder;
        }
        set
        {
            m_reminder = value;
        }
    }

	/// <summary>
	/// Read-only to callers; since the field is protected, only a derived class can turn it on
	/// after the base constructor sets it false.
	/// </summary>
	public bool isHaveCountdown {
		get
		{
			return m_isHaveCountdown;
		}
	}

    protected int m_id;
    protected ActivityPanel_Type m_panelType;

    protected ActivityDef m_def;

    protected bool m_reminder;

    protected bool m_isHaveCountdown;

    /// <summary>
    /// Holds the localized activity name that the name property exposes.
    /// </summary>
    protected string qv = string.Empty;

    protected string m_activityTime = string.Empty;

    protected string m_content = string.Empty;

    protected ActivityState_Type m_state = ActivityState_Type.Close;

    /// <summary>
    /// Protected, so instances come only from subclasses, normally through Build. A null def is
    /// accepted and leaves id 0 and the three text fields empty.
    /// </summary>
    protected ActivityDataBase(ActivityDef def)
    {
        m_def = def;
        if (m_def != null)
        {
            m_id = m_def.m_iD;
            qv = Helpers.Language(m_def.m_name);
            m_activityTime = Helpers.Language(m_def.m_time);
            m_content = Helpers.Language(m_def.m_content);
        }
		// The base constructor body runs before any derived constructor body, so a subclass can
		// still set this to true in its own constructor.
		m_isHaveCountdown = false;
    }
    /// <summary>
    /// Empty hook that receives the start and end times; a subclass overrides it to prepare before
    /// opening.
    /// </summary>
    public virtual void WillOpen(int startTime, int endTime)
    {
		
    }
    public virtual void Open()
    {

    }
    public virtual void Close()
    {

    }

    ~ActivityDataBase()
    {

    }

    public virtual void OnDestroy()
    {

    }

    /// <summary>
    /// Returns null in three cases: a null def, a detail type with no case that assigns b
    /// (including Fam, LevelGift and SeasonCard, which match a case but create nothing), or a
    /// subclass constructor that throws. Callers must therefore null-check the result.
    /// </summary>
    public static ActivityDataBase Build(ActivityDef def)
    {
        ActivityDataBase b = null;
		if (def != null)
		{
		    try
		    {
    		    // The int from the config is cast straight to the enum, so a value with no
    		    // matching case simply falls out of the switch with b still null.
    		    switch ((Activity_Type)def.m_detailType)
    		    {
                    case Activity_Type.NewServiceLogin:
                        {
                            b = new NewServiceLoginActivityData(def);
                            break;
                        }
                    case Activity_Type.UpgradeLevel:
                        {
                            b = new UpgradeLevelActivityData(def);
                            break;
                        }
    		        case Activity_Type.HeavenChest:
    		            {
    		                b = new HeavenChestActivityData(def);
    		                break;
    		            }
    		        case Activity_Type.Online:
    		            {
    		                b = new OnlineActivityData(def);
    		                break;
    		            }
    		        case Activity_Type.Fighting:
    		            {
    		                b = new FightingActivityData(def);
    		                break;
    		            }
    		        case Activity_Type.Wing:
    		            {
    		                b = new WingActivityData(def);
    		                break;
    		            }

                    case Activity_Type.CDKey:
                        {
                            b = new CDKeyActivityData(def);
                            break;
                        }

                    case Activity_Type.Feast:
                        {
                            b = new FeastActivityData(def);
                            break;
                        }

                    // Recognised but deliberately produces no object, so Build returns null for
                    // this type.
                    case Activity_Type.Fam:
                        {
                            break;
                        }

                    case Activity_Type.MonsterSiege:
                        {
                            b = new MonsterSiegeActivityData(def);
                            break;
                        }

                    case Activity_Type.LoginGift:
                        {
                            b = new LoginGiftActivityData(def);
                            break;
                        }

                    // Same as Fam: the case matches but b stays null.
                    case Activity_Type.LevelGift:
                        {
                            break;
                        }

                    case Activity_Type.Turntable:
                        {
                            b = new TurntableActivityData(def);
                            break;
                        }

                    case Activity_Type.SinglePaycheck:
                        {
                            b = new SinglePaycheckActivityData(def);
                            break;
                        }

                    case Activity_Type.TotalPaycheck:
                        {
                            b = new TotalPaycheckActivityData(def);
                            break;
                        }

                    case Activity_Type.TotalExpend:
                        {
                            b = new TotalExpendActivityData(def);
                            break;
                        }

                    case Activity_Type.Title:
                        {
                            b = new TitleActivityData(def);
                            break;
                        }

                    case Activity_Type.MonthCard:
                        {
                            b = new MonthCardActivityData(def);
                            break;
                        }
                    // Matches but creates nothing, while the neighbouring MonthCard and YearCard
                    // cases do build objects.
                    case Activity_Type.SeasonCard:
                        {
                            break;
                        }
                    case Activity_Type.YearCard:
                        {
                            b = new YearCardActivityData(def);
                            break;
                        }

                    case Activity_Type.Dreamland:
                        {
                            b = new DreamlandActivityData(def);
                            break;
                        }

                    case Activity_Type.KungFu:
                        {
                            b = new KungFuActivityData(def);
                            break;
                        }

                    case Activity_Type.DailyPaycheck:
                        {
                            b = new DailyPaycheckActivityData(def);
                            break;
                        }

                    case Activity_Type.DailyExpend:
                        {
                            b = new DailyExpendActivityData(def);
                            break;
                        }

                    case Activity_Type.TurntableRanking:
                        {
                            b = new TurntableRankingActivityData(def);
                            break;
                        }

                    case Activity_Type.TurntableCount:
                        {
                            b = new TurntableCountActivityData(def);
                            break;
                        }
                    
                    case Activity_Type.SandCityWar:
                        {
                            b = new SandCityWarActivityData(def);
                            break;
                        }

                    case Activity_Type.Exchange:
                        {
                            b = new ExchangeActivityData(def);
                            break;
                        }

                    case Activity_Type.ExorciseDemons:
                        {
                            b = new ExorciseDemonsActivityData(def);
                            break;
                        }

                    case Activity_Type.BraveTrials:
                        {
                            b = new BraveTrialsActivityData(def);
                            break;
                        }

                    case Activity_Type.LevelRanking:
                        {
                            b = new LevelRankingActivityData(def);
                            break;
                        }

                    case Activity_Type.FightingRanking:
                        {
                            b = new FightingRankingActivityData(def);
                            break;
                        }

                    case Activity_Type.FactionRanking:
                        {
                            b = new FactionRankingActivityData(def);
                            break;
                        }

                    case Activity_Type.WingRanking:
                        {
                            b = new WingRankingActivityData(def);
                            break;
                        }
                    case Activity_Type.VipDiscount:
                        {
                            b = new VipDiscountActivityData(def);
                            break;
                        }
                    case Activity_Type.GrowthFund:
                        {
                            b = new GrowthFundActivityData(def);
                            break;
                        }
                    case Activity_Type.FamTreasure:
                        {
                            b = new FamTreasureActivityData(def);
                            break;
                        }
                    case Activity_Type.DiscountMall:
                        {
                            b = new DiscountMallActivityData(def);
                            break;
                        }
                    case Activity_Type.IntegralScore:
                        {
                            b = new IntegralTyrntableActivity(def);
                            break;
                        }
                    case Activity_Type.LuckyTurntable:
                        {
                            b = new LuckyTurntableActivityData(def);
                            break;
                        }
                    case Activity_Type.LuckyTurntableCount:
                        {
                            b = new LuckyTurntableCountActivityData(def);
                            break;
                        }
                    case Activity_Type.LuckyTurntableRanking:
                        {
                            b = new LuckyTurntableRankingActivityData(def);
                            break;
                        }
                    case Activity_Type.DailyTotalPaycheck:
                        {
                            b = new DailyTotalPaycheckActivityData(def);
                            break;
                        }
                    case Activity_Type.CDKeyPay:
                        {
                            b = new CDKeyPayActivityData(def);
                            break;
                        }
                    case Activity_Type.RechargeRanking:
                        {
                            b = new RechargeRankingActivityData(def);
                            break;
                        }
                    case Activity_Type.TreasureHunt:
                        {
                            b = new TreasureHuntActivityData(def);
                            break;
                        }
                    case Activity_Type.Lottery:
                        {
                            b = new LotteryActivityData(def);
                            break;
                        }
                    case Activity_Type.SevenDaysTarget:
                        {
                            b = new SevenDaysTargetActivityData(def);
                            break;
                        }
                    case Activity_Type.EveryDayBag:
                        {
                            b = new EveryDayActivityData(def);
                            break;
                        }
    		    }
            }
            catch (System.Exception)
            {
                // If a constructor throws, the assignment to b never happens, so b stays null. The
                // exception is swallowed after logging an error that carries the def's id and
                // localized name, letting the faulty entry be found in the config.
                UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Default, string.Format("活动配置出错:id=={0},name={1}" , def.m_iD,Helpers.Language(def.m_name)), true);
            }
		}

        // Either the new subclass instance or null, as described above Build.
        return b;
    }
}
