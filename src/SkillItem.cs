/*
 * Controls one skill slot button plus the CoolLocal record it shares with other buttons through
 * Helpers.coolLocal. SetData binds a record, BeginUseCoolDown and BeginPublicCoolDown start the
 * two kinds of fill on m_cd, and SetCDToOver clears the use cooldown. The use cooldown is redrawn
 * each FixedUpdate from the record's stored length and TimeCounter, so it resumes when the same
 * record is bound again; the public cooldown is drained by a TimeTaskManager task. Holding the
 * button for over a second opens the skill panel, and scene events gray it out and disable it.
 */
using UnityEngine;
using SingleInstance;
using Scene;

public class SkillItem : MonoBehaviour {

    private const float PUBLIC_CD = 0.5f;//单位秒
    /// <summary>
    /// Tick spacing in seconds for the public cooldown task; the fill step is sized from it.
    /// </summary>
    private const float DELAY_SPACE = 0.02f;//单位秒

    [SerializeField]
    public UISprite m_icon;         //图标
    [SerializeField]
    private UISprite m_cd;          //cd显示
    [SerializeField]
    private BoxCollider m_Box;      //碰撞盒处理
    [SerializeField]
    private GameObject m_tip;       //技能提示

    private UIButton m_button;      //按钮
    /// <summary>
    /// True once the pointer has left the button or the long press has fired, which blocks
    /// OpenSkill until the next press clears it.
    /// </summary>
    private bool m_dragOut;         //单按判断
    private TimeTask m_time;
    private bool m_bCloseControl;//是否关闭控制

    private bool bCoolDown = false;//技能是否冷却
    private float useTime;//技能使用时间
    private TimeTask onlyTimeTask;//更新任务
    private bool isPress;//button是否按下
    private CoolLocal currentCoolLocal;//本地cool对象
    /// <summary>
    /// Seconds the button has been held; FixedUpdate resets it to 0 whenever isPress is false.
    /// </summary>
    private float m_t;//长按计时
    
    public bool CoolDown
        {
            get { return bCoolDown; }
            set { bCoolDown = value; }
        }

    public CoolLocal LocalCool { get { return currentCoolLocal; } }
    public bool IsHave { get { return (currentCoolLocal != null); } }
    #region[unity时间]
    void Awake()
    {
        SingleInstance<SceneEventManager>.instance.AddEvent(SceneEventEnum.StopSkillControl, StopControl);
        SingleInstance<SceneEventManager>.instance.AddEvent(SceneEventEnum.StartSkillControl, StartControl);
    }

    private void StopControl()
    {
        m_icon.color = Color.gray;
        m_button.isEnabled = false;
        m_bCloseControl = true;
    }

    private void StartControl()
    {
        m_icon.color = Color.white;
        m_button.isEnabled = true;
        m_bCloseControl = false;
    }
    // Use this for initialization
    void Start()
    {
      
        m_Box.enabled = false;
        m_button = gameObject.GetComponent<UIButton>();
        //长按事件
        UIEventListener lis = UIEventListener.Get(gameObject);
        lis.onPress = Press;
        lis.onDragOut = DragOut;


        // Drags on the cooldown overlay are passed on as SkillDratStay, which SkillButton handles
        // as a wheel drag, so the wheel still turns while a skill is cooling.
        UIEventListener.Get(m_cd.gameObject).onDrag += CdDrag;
    }

    void OnDestroy()
    {
        if (onlyTimeTask != null)
        {
            SingleInstance<TimeTaskManager>.instance.RemoveTask(onlyTimeTask);
        }
        SingleInstance<SceneEventManager>.instance.RemoveEvent(SceneEventEnum.StopSkillControl, StopControl);
        SingleInstance<SceneEventManager>.instance.RemoveEvent(SceneEventEnum.StartSkillControl, StartControl);
        UIEventListener.Get(m_cd.gameObject).onDrag -= CdDrag;
    }
   //按钮事件判断
    void Press(GameObject go, bool p)
    {
        // Presses are dropped while control is closed or while SkillButton has raised SkillPush
        // during a button drag.
        if (m_bCloseControl || SingleInstance<Helpers>.instance.SkillPush) { return; }
        isPress = p;
        if (p)
        {
            m_dragOut = false;
        }
        else
        {
            if (m_time != null)
            {
                SingleInstance<TimeTaskManager>.instance.RemoveTask(m_time);
            }
        }

    }

    void DragOut(GameObject go)
    {

        m_dragOut = true;
    }

    void FixedUpdate()
    {
        //cd更新
        if (bCoolDown)
        {
            // Remaining time in ms: the counter's pass time is scaled by 1000 to match useTime;
            // with useTime 3000 and 1.2 passed, 1800 remain and the fill is 0.6.
            float time = useTime - currentCoolLocal.LocalUseTime.GetPassTime() * 1000f;
            
            if (time > 0.01F)
            {
                m_cd.fillAmount = (time / useTime);
                UpdateLocal();
            }
            else
            {
                bCoolDown = false;
                m_cd.fillAmount = 0;
                m_Box.enabled = false;
            }
        }

        //对象长按判断打开技能面板
        if (isPress)
        {
            m_t += Time.deltaTime;
            // Time.deltaTime read in FixedUpdate gives the fixed step, so this fires after more
            // than one second of continuous holding.
            if(m_t > 1)
            {
                isPress = false;
                OpenSkill(gameObject);
            }
        }
        else
        {
            m_t = 0;
        }

    }

    void OpenSkill(object o)
    {
        m_time = null;

        // m_dragOut both filters presses that slid off the button and stops a second open from the
        // same press.
        if (!m_dragOut)
        {
            m_dragOut = true;
            isPress = false;

            // The server is told and UISkill opens in Set mode only when the Skill function is
            // unlocked; otherwise a language string is posted as a NewMessage.
            if(SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Skill_Fun))
            {
                ProtoNetWorkMessage.c2gs_open_skill c2gs_msg = new ProtoNetWorkMessage.c2gs_open_skill();
                SingleInstance<MapServer>.instance.Send(c2gs_msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_open_skill);
                SingleInstance<UIManager>.instance.OpenUI<UISkill>(PanelShowStyle.CenterScaleBigNomal).SetType(SkillType.Set);  
            }
            else
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(320951));
            }
           
        }
    }
    #endregion

    //cd拖动技能转盘
    private void CdDrag(GameObject go, Vector2 d)
    {
        SingleInstance<UIEventManager>.instance.OnEvent<GameObject, Vector2>(UIEventEnum.SkillDratStay, go, d);
    }
    //设置数据
    public void SetData(CoolLocal cool)
    {
        currentCoolLocal = cool;
        if (currentCoolLocal == null)
        {
            m_icon.spriteName = string.Empty;
            m_icon.gameObject.SetActive(false);
            bCoolDown = false;
            m_cd.fillAmount = 0;
            m_Box.enabled = false;
            m_tip.SetActive(true);
        }
        else
        {
            m_tip.SetActive(false);
            m_icon.spriteName = cool.SkillIcon;
            m_icon.gameObject.SetActive(true);
            // useTime is the length of this skill's last cooldown, kept with its shared CoolLocal.
            useTime = currentCoolLocal.LocalCD;
            // Resumes a cooldown already running on the shared record; FixedUpdate does the
            // drawing from here.
            float time = useTime - currentCoolLocal.LocalUseTime.GetPassTime() * 1000f;
            if (time > 0)
            {
                bCoolDown = true;
                m_Box.enabled = true;
            }
            else
            {
                if (bCoolDown)
                {
                    bCoolDown = false;
                    m_cd.fillAmount = 0;
                    m_Box.enabled = false;
                }
            }
        }
    }
    /********************************************************
     * 公共任务cd
     *******************************************************/
    public void BeginPublicCoolDown(float publicCD)
    {
        m_cd.fillAmount = 1;
        m_Box.enabled = true;
        //已经公共cd在跑，则使用较大的时间
        if (onlyTimeTask != null)
        {

            // When a public cooldown is already running with more time left than the new one, the
            // longer one is kept.
            if (onlyTimeTask.GetRemainingTime() > publicCD)
            {
                return;
            }
            else
            {
                SingleInstance<TimeTaskManager>.instance.RemoveTask(onlyTimeTask);
                onlyTimeTask = null;
            }
        }

        onlyTimeTask = SingleInstance<TimeTaskManager>.instance.AddTask((f) =>
        {
            // Each tick removes 1/(publicCD / DELAY_SPACE) of the fill: with publicCD 1 that is
            // 1/50 per tick, so the bar empties in 50 ticks.
            m_cd.fillAmount -= (1f / (publicCD / DELAY_SPACE));
        }, publicCD, DELAY_SPACE, () =>
        {
            // On completion the fill and collider are cleared and the task reference is dropped,
            // letting the next public cooldown start fresh.
            m_cd.fillAmount = 0f;
            m_Box.enabled = false;
            SingleInstance<TimeTaskManager>.instance.RemoveTask(onlyTimeTask);
            onlyTimeTask = null;
        }, null);

    }

    /********************************************************
       * 使用cd
       *******************************************************/
    public void BeginUseCoolDown(float usetime)
    {
        useTime = usetime;
        // Storing the length and restarting the shared counter lets any later SetData with this
        // record resume the same cooldown; the record must already be set, since a null
        // currentCoolLocal throws here.
        currentCoolLocal.LocalCD = usetime;
        currentCoolLocal.LocalUseTime.ResetCounter();
        bCoolDown = true;
        m_cd.fillAmount = 1;
        m_Box.enabled = true;
        UpdateLocal();
    }
    /********************************************************
     * 设置cd归零
     *******************************************************/
    public void SetCDToOver()
    {
        bCoolDown = false;
        m_cd.fillAmount = 0;
        m_Box.enabled = false;
        useTime = 0.0F;
        if (currentCoolLocal != null)
        {
            // Zeroing LocalCD makes a later SetData compute no time left, so the cooldown does not
            // come back when the slot is rebound.
            currentCoolLocal.LocalCD = 0.0F;
        }
    }
    /*************************************************************************
     * 当更cd改同步修改本地数据
     * *********************************************************************/
    private void UpdateLocal()
    {
        SingleInstance<Helpers>.instance.coolLocal.ForEach(x =>
        {
            if (x.LocalSkillID.Equals(currentCoolLocal.LocalSkillID))
            {
                x = currentCoolLocal;
            }
        });
    }
}
/*************************************************************************
 * 技能使用时间处理类
 * *********************************************************************/
public class CoolLocal
{
    public int LocalSkillID;//技能ID
    public string SkillIcon;//图标
    public TimeCounter LocalUseTime; //当前时间
    public float LocalCD;//技能cd长度(毫秒)，未使用时为0
    public float m_animationCD;//公共CD
    /// <summary>
    /// usetime is the cooldown length in ms (0: none running); the timer always starts fresh.
    /// </summary>
    public CoolLocal(int skillid, float usetime)
    {
        LocalSkillID = skillid;
        LocalCD = usetime;
        LocalUseTime = new TimeCounter();
        SkillIcon = string.Empty;

        SkillDef skillDefData = SingleInstance<SkillDefManager>.instance.GetDataByID(LocalSkillID);
        // m_animatingCD is read in ms and stored in seconds: 800 gives 0.8, and a missing
        // definition or 0 falls back to 1 second.
        if (skillDefData == null || skillDefData.m_animatingCD == 0)
        {
            this.m_animationCD = 1f;
        }
        else
        {
            this.m_animationCD = skillDefData.m_animatingCD * 0.001f;
        }


        if (skillDefData != null)
        {
            SkillIcon = skillDefData.m_icon;
        }

    }
}
