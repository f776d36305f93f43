/*
 * Drives the bottom-right skill wheel. Refresh binds each SkillItem in m_skills to the player's
 * slot IDs, sharing CoolLocal records through Helpers.coolLocal so cooldowns survive rebinding.
 * Clicks become SkillButton events with slot indices, SkillUse spreads the used skill's cooldown
 * and a public cooldown over the other buttons, and StopSkillControl and StartSkillControl toggle
 * m_bControl to mute clicks. The m_rota wheel turns either directly under a drag or by a timed
 * 12-degree step animation, and Update counter-rotates the buttons against it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SingleInstance;
using Scene;
//按钮技能面板控制
public class SkillButton : MonoBehaviour
{
    [SerializeField]//技能列表
    private List<SkillItem> m_skills;
    [SerializeField]//技能转盘
    private TweenRotation m_rota;

    private bool m_bSlotOff; //栏位是否打开
    private bool m_bControl; //是否停止操作

    TimeTask timetask;
    private Vector2 startPos;
    private Vector2 stayPos;
    /// <summary>
    /// Direction of the next step turn: true turns the wheel +12 degrees per tick through
    /// SkillPanelDragTwo, false -12 through SkillPanelDrag.
    /// </summary>
    private bool leftorright;
    private float time;
    private Vector3 vec = Vector3.zero;
    private Vector3 vecc = new Vector3(0,0,120);
    /// <summary>
    /// Cleared while a step animation runs so OnClickChange cannot start a second InvokeRepeating
    /// on top of it.
    /// </summary>
    bool skillCanTween = true;
    void Awake()
    {
        SetShader();
    }
	// Use this for initialization
	void Start ()
    {
        //拖进层级
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.BottomRight);
        //增加事件监听
        SingleInstance<UIEventManager>.instance.AddEvent<int, float>(UIEventEnum.SkillUse, SkillUseHandler);
        SingleInstance<UIEventManager>.instance.AddEvent<int[]>(UIEventEnum.SkillSlotData, OnSelete);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Skill_Shader, SetShader);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Skill_Clean_Button, Refresh);

        //技能面板转盘拖动监听
         SingleInstance<UIEventManager>.instance.AddEvent<GameObject, Vector2>(UIEventEnum.SkillDratStay, SkillDrag);
        
        //技能清空CD
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SkillCDToOver, SkillCDToOver);

        //增加场景事件监听
        SingleInstance<SceneEventManager>.instance.AddEvent(SceneEventEnum.StopSkillControl, StopControl);
        SingleInstance<SceneEventManager>.instance.AddEvent(SceneEventEnum.StartSkillControl, StartControl);

        //cd button 拖动窗口事件
        m_skills.ForEach(x => {
         // Dragging any skill button spins the wheel through SkillDrag, the same handler
         // SkillItem's cooldown overlay reaches via SkillDratStay; drag start and end raise and
         // lower Helpers.SkillPush so SkillItem.Press ignores the touch meanwhile.
         UIEventListener.Get(x.gameObject).onDragStart += SkillDragStart;
            UIEventListener.Get(x.gameObject).onDrag += SkillDrag;
            UIEventListener.Get(x.gameObject).onDragEnd += SkillDragEnd;
         });

        Refresh();
	}

    void OnDestroy()
    {
        //移除事件监听
        SingleInstance<UIEventManager>.instance.RemoveEvent<int, float>(UIEventEnum.SkillUse, SkillUseHandler);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Skill_Shader, SetShader);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int[]>(UIEventEnum.SkillSlotData, OnSelete);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Skill_Clean_Button, Refresh);
        //技能清空CD
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SkillCDToOver, SkillCDToOver);
        //技能面板转盘拖动监听
        SingleInstance<UIEventManager>.instance.RemoveEvent<GameObject, Vector2>(UIEventEnum.SkillDratStay, SkillDrag);
        //移除场景事件监听
        SingleInstance<SceneEventManager>.instance.RemoveEvent(SceneEventEnum.StopSkillControl, StopControl);
        SingleInstance<SceneEventManager>.instance.RemoveEvent(SceneEventEnum.StartSkillControl, StartControl);
    }

    void Update()
    {
        m_skills.ForEach(x => {
            // Every button except the one named exactly Button1 takes the negative of the wheel's
            // z angle: with the wheel at 36 degrees, each of them is set to -36.
            if (!x.gameObject.name.Equals("Button1"))
            {
                x.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -m_rota.gameObject.transform.localRotation.eulerAngles.z));
            }
        });
    }

    private void StopControl()
    {
        m_bControl = true;
    }

    private void StartControl()
    {
        m_bControl = false;
    }

	// 技能按钮 10个
    #region[技能按钮]
    public void OnClickSkill1(GameObject sender)
    {
        // m_bControl is set by StopSkillControl and cleared by StartSkillControl; while it is set,
        // clicks send nothing.
        if (m_bControl){ return; }
        // Buttons map to zero-based slot indices: OnClickSkill1 sends 0 and so on up to
        // OnClickSkill10, which sends 9.
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 0);
    }
    public void OnClickSkill2(GameObject sender)
    {
        if (m_bControl) { return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 1);
    }
    public void OnClickSkill3(GameObject sender)
    {
        if (m_bControl) { return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 2);
    }
    public void OnClickSkill4(GameObject sender)
    {
        if (m_bControl) { return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 3);
    }
    public void OnClickSkill5(GameObject sender)
    {
        if (m_bControl) { return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 4);
    }
    public void OnClickSkill6(GameObject sender)
    {
        if (m_bControl){ return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 5);
    }
    public void OnClickSkill7(GameObject sender)
    {
        if (m_bControl) { return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 6);
    }
    public void OnClickSkill8(GameObject sender)
    {
        if (m_bControl) { return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 7);
    }
    public void OnClickSkill9(GameObject sender)
    {
        if (m_bControl) { return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 8);
    }
    public void OnClickSkill10(GameObject sender)
    {
        if (m_bControl) { return; }
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SkillButton, 9);
    }
    public void OnClickChange()
    {
        if (skillCanTween)
        {
            if (leftorright)
            {
                skillCanTween = false;
                // The steps are invoked by method name, so renaming SkillPanelDrag or
                // SkillPanelDragTwo stops the wheel animation without an error; the first step
                // comes after 0.1 s, then one every 0.05 s.
                InvokeRepeating("SkillPanelDragTwo", 0.1f, 0.05f);
            }
            else
            {
                skillCanTween = false;
                InvokeRepeating("SkillPanelDrag", 0.1f, 0.05f);
            }
        }

    }
    #endregion
    
    //设置技能栏位数据
    private void OnSelete(int[] index)
    {
        // The slot array passed with the event is not read; Refresh reloads the slots from
        // GameGlobalData.
        Refresh();
    }
    /***********************************************************
     * 技能使用时间处理
     * 技能cd 公共cd
     * ********************************************************/
    private void SkillUseHandler(int index, float cd)
    {
        // The public cooldown is the used skill's m_animationCD, in seconds: a skill defined with
        // 800 gives the others 0.8 s.
        float publicCd = m_skills[index].LocalCool.m_animationCD;
        for (int i = 0; i < m_skills.Count; i++)
        {
            // The used slot starts its own cooldown of cd; every other slot that holds a skill and
            // is not already cooling gets the public cooldown instead, and empty slots are
            // skipped.
            if (i.Equals(index))
            {
                //开始cd 计算
                m_skills[i].BeginUseCoolDown(cd);
            }else if(m_skills[i].IsHave && (!m_skills[i].CoolDown))
            {
                //开始公共cd计算
                m_skills[i].BeginPublicCoolDown(publicCd);
            }
        }

    }
    //技能栏清空CD
    private void SkillCDToOver(int _index)
    {
        if (m_skills.Count > _index && _index >= 0)
        {
            m_skills[_index].SetCDToOver();
           
        }
    }
    /***********************************************************
     * 刷新面板数据
     * 从技能栏位数据
     * ********************************************************/
    private void Refresh()
    {
        
        int[] slots = SingleInstance<GameGlobalData>.instance.playerData.m_skill.slot;
        //技能数量判断
        int count = m_skills.Count <= slots.Length ? m_skills.Count : slots.Length;
        // Only min(buttons, slots) entries are bound: 8 buttons with 6 slots bind 6 and leave the
        // last 2 as they were.
        for (int i = 0; i < count; i++)
        {
            if (slots[i].Equals(0))
            {          
                m_skills[i].SetData(null);
            }
            else
            {
                //查找或创建本地数据
                CoolLocal cool = SingleInstance<Helpers>.instance.coolLocal.Find(x => x.LocalSkillID.Equals(slots[i]));    
                // Reusing the shared CoolLocal by skill ID keeps a skill's cooldown running across
                // refreshes and slot moves; a new record starts with no cooldown and is added for
                // later lookups.
                if (cool != null)
                {
                    m_skills[i].SetData(cool);
                }
                else
                {
                    cool = new CoolLocal(slots[i], 0);
                    m_skills[i].SetData(cool);
                    SingleInstance<Helpers>.instance.coolLocal.Add(cool);
                }
                   
            }
        }
        
    }
    private void SetShader()
    {
        for (int i = 0; i < m_skills.Count; i++)
        {
            // Each icon must carry a SkillMask, or GetComponent returns null and this call throws.
            m_skills[i].m_icon.GetComponent<SkillMask>().Set();
        }
    }



    //转盘转动相关
    private void SkillDragStart(Vector2 pos)
    {
        int width = Screen.width;
        int height = Screen.height;
        // Integer math: on 1920x1080 the point needs x above 1440 and y below 720, the lower-right
        // area in Unity screen coordinates.
        if (pos.x > width * 3 / 4 && pos.y < height * 2 / 3)
        {
            startPos = pos;
         
        }

    }
    /// <summary>
    /// Classifies the drag against startPos: an up-and-right move farther than 100 px picks the
    /// negative-z step, a down-and-left move that passes its distance test picks the positive one,
    /// and either starts OnClickChange if no step is running.
    /// </summary>
    private void SkillDragStay(Vector2 pos)
    {
        int width = Screen.width;
        int height = Screen.height;
        if (pos.x > width * 3 / 4 && pos.y < height * 2 / 3)
        {
            stayPos = pos;
            //右转
            if (stayPos.x > startPos.x && stayPos.y > startPos.y && Vector2.Distance(startPos, stayPos) > 100)
            {
                leftorright = false;
                if (skillCanTween)
                {
                    OnClickChange();
                }
            }
            //左转
            else if (stayPos.x < startPos.x && stayPos.y < startPos.y && Vector2.Distance(startPos, stayPos) < 100)
            {
                leftorright = true;
                if (skillCanTween)
                {
                    OnClickChange();
                }
            }
        }
    }


    void SkillPanelDrag()
    {
        time += 0.05f;

        m_rota.transform.localRotation = Quaternion.Euler(m_rota.transform.localRotation.eulerAngles - new Vector3(0, 0, 12));
        // time grows 0.05 per tick and the loop stops once it reaches 0.5, so roughly ten
        // 12-degree steps turn the wheel about 120 degrees before skillCanTween is set again.
        if (time >= 0.5f)
        {
            time=0;
            CancelInvoke("SkillPanelDrag");
            skillCanTween = true;
        }
    }

    void SkillPanelDragTwo() 
    {
        time += 0.05f;
        m_rota.transform.localRotation = Quaternion.Euler(m_rota.transform.localRotation.eulerAngles + new Vector3(0, 0, 12));
        if (time >= 0.5f)
        {
            time = 0;
            CancelInvoke("SkillPanelDragTwo");
            skillCanTween = true;
        }
    }

    void SkillDragStart(GameObject go)
    {
        // Raised while a button is dragged so SkillItem.Press ignores touches; SkillDragEnd lowers
        // it.
        SingleInstance<Helpers>.instance.SkillPush = true;
    }
    void SkillDrag(GameObject go, Vector2 delta)
    {
        if (delta.x + delta.y > 0)
        {
            leftorright = false;
        }
        else
        {
            leftorright = true;
        }

        // The wheel turns a tenth of a degree per unit of combined delta: a delta of (30, 10)
        // subtracts 4 degrees from its z angle and records leftorright as false.
        m_rota.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_rota.gameObject.transform.localRotation.eulerAngles.z - (delta.x + delta.y) * 0.1f));
  

      
    }
    void SkillDragEnd(GameObject go)
    {
        float depth = m_rota.gameObject.transform.localRotation.eulerAngles.z;
        
        
        SingleInstance<Helpers>.instance.SkillPush = false;
    }
}
