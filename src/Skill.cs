/*
 * Tracks skills and their cooldowns, and holds back a cast's server-sent effect results until that
 * cast has been shown. Skill wraps a SkillDef row with a learned flag and a cooldown timer. Use
 * only raises a Use_Skill game event while the skill is learned and idle. UseSucceed starts the
 * timer, and either the timer callback or SetCDToOver clears it. SkillUseCheckManager files each
 * cast by caster ID and timestamp: Use must register the cast before Effect can buffer its
 * results. Show, or a timer fallback, then lets SkillUseInfo.Check play hits, damage, deaths and
 * HP bar updates once both halves are present.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SingleInstance;
using GameSpace;

/// <summary>
/// A skill slot entry: its definition, a learned flag, and a cooldown that is running exactly while
/// m_time is non-null.
/// </summary>
public class Skill  
{
	/// <summary>
	/// Looked up by ID in the constructor; if the lookup fails it stays null, and every member that
	/// reads the definition depends on it.
	/// </summary>
	private SkillDef m_info;
    private int m_exp;
    private bool m_isLearn = false;
    /// <summary>
    /// Non-null only while the cooldown runs; Use, GetCD and GetPer all treat null as "ready".
    /// </summary>
    private TimeTask m_time;
    //技能栏位置
    public int m_slotIndex = -1;

    /// <summary>
    /// An unknown id is logged but still yields a Skill, with a null m_info.
    /// </summary>
    public Skill(int id, bool learn)
    {
        m_info = SkillDefManager.instance.GetDataByID(id);
        if (m_info == null)
        {
            UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.TYPE_SKILL, "skill id is not find = " + id, true);
        }
        m_isLearn = learn;
    }

    public int exp
    {
        get
        {
            return m_exp;
        }

        set
        {
            m_exp = value;
        }
    }

    //使用前做的判断
    public void Use(int index)
    {
        // Learned and not cooling down are both required; otherwise the request is dropped
        // silently and no event fires.
        if ( m_isLearn && m_time == null)
        {
            SingleInstance<GameEventManager>.instance.OnEvent<Skill, int>(GameEventEnum.Use_Skill, this, index);

        }
    }

    //使用技能成功
    public void UseSucceed(float attackSpeedPer)
    {
        // m_cd is in milliseconds, and 0 falls back to one second. For example, m_cd 1500 with
        // attackSpeedPer 0.8 gives 1500 / 1000 * 0.8 = 1.2 as the task delay.
        int cd = m_info.m_cd != 0 ? m_info.m_cd : 1000;
        float angularVelocity = cd * 1f/1000f * attackSpeedPer;
        // Storing the task is what blocks Use until CDOver or SetCDToOver clears it.
        m_time = TimeTaskManager.instance.AddTask(CDOver, angularVelocity, null); 
    }

    //是否为被动技能
    public bool IsPassivitySkill()
    {
        return m_info.m_passitive == 1;
    }

    public bool CanLevelUp()
    {
        // Learning takes an unlearned skill to its level; a learned one goes up only below its maximum.
        return m_isLearn ? m_info.m_max_lv > m_info.m_level : m_info.m_max_lv >= m_info.m_level;
    }

    public bool IsLearn()
    {
        return m_isLearn;
    }

    public SkillDef GetInfo()
    {
        return m_info;
    }

    public float GetCD()
    {
        // Elapsed cooldown time, read from the running task; 0 when no cooldown is active.
        return m_time == null ? 0 : m_time.GetPassTime();
    }

    public float GetPer()
    {
        // Cooldown progress as reported by the task, for fill displays; 0 when idle.
        return m_time == null ? 0 : m_time.GetToGetherPer();
    }

    public bool CanLearn(string up)
    {
        // Expects exactly two entries of the form "type,code,num" separated by ';', for example
        // "3,0,500;7,1001,2". A null string throws.
        string[] ups = up.Split(';');
        bool isCan = true;
        // Any other entry count fails at once, without parsing.
        if (ups.Length != 2)
        {
            isCan = false;
        }
        else
        {
            for (int i = 0; i < 2; i++)
            {
                string str = ups[i];
                string[] strs = str.Split(',');
                // Each entry needs at least three integer fields; a shorter or non-numeric entry
                // throws instead of returning false.
                int type = int.Parse(strs[0]);
                int code = int.Parse(strs[1]);
                int num = int.Parse(strs[2]);
                string str1 = string.Empty;
                // Only types 3 (bound coin, code unused) and 7 (item count for item ID code) are
                // checked; other types are skipped and do not block learning.
                switch (type)
                {
                    case 3:
                        // With "3,0,500", a balance of 499 sets isCan false; a balance of 500 or
                        // more passes.
                        int curGlod = GameGlobalData.instance.playerData.m_bindCoin;
                        string str2 = LanguageManager.instance.GetValueById(40007);
                        str1 = "[2b251d]" + str2 + "[-]";
                        if (curGlod < num)
                        {
                            isCan = false;
                            str1 += "[FF0000] X" + num;
                        }
                        else
                        {
                            str1 += "[2b251d] X" + num;
                        }
                        break;
                    case 7:
                        // With "7,1001,2", the player needs at least two of item 1001 in the
                        // package.
                        int numItem = GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(code);
                        ItemDef def = ItemDefManager.instance.GetDataByID(code);
                        if (numItem < num)
                        {
                            str1 = "[FF0000]" + def.m_name + " *" + num;
                            isCan = false;
                        }
                        else
                        {
                            str1 = "[2b251d]" + def.m_name + " *" + num;
                        }
                        break;
                }
                
            }
        }
        // The loop keeps checking after a failure, so the result is false if either requirement
        // fails.
        return isCan;
    }

    public void SetCDToOver()
    {
        // Cancels the pending callback so that CDOver cannot fire later. The slot index lets the
        // UI reset the matching button.
        TimeTaskManager.instance.RemoveTask(m_time);
        m_time = null;
        UIEventManager.instance.OnEvent<int>(UIEventEnum.SkillCDToOver, m_slotIndex);
    }
    
    /// <summary>
    /// Timer callback for a cooldown that ran out. It clears the task reference without raising any
    /// UI event.
    /// </summary>
    private void CDOver(object o)
    {
        m_time = null;
    }
}
/**技能使用缓冲管理*/
public class SkillUseCheckManager : SingleInstance<SkillUseCheckManager>
{
    /// <summary>
    /// Caster ID, then cast timestamp, maps to the pending cast info; a caster's inner map is
    /// created on first use and never removed here.
    /// </summary>
    private Dictionary<long, Dictionary<long, SkillUseInfo>> m_dic;

    public SkillUseCheckManager()
    {
        m_dic = new Dictionary<long,Dictionary<long, SkillUseInfo>>();
    }

    /// <summary>
    /// Registers a cast so that later Effect and Show calls with the same caster ID and time can
    /// find it.
    /// </summary>
    public void Use(long characterID, int skillID, long time)
    {
        Dictionary<long, SkillUseInfo> calll;
        if (!m_dic.TryGetValue(characterID, out calll))
        {
            calll = new Dictionary<long, SkillUseInfo>();
            m_dic.Add(characterID, calll);
        }

        SkillUseInfo value;
        if (calll.TryGetValue(time, out value))
        {
            // A repeat registration of the same skill at the same time resets the shown flag, so
            // it waits for Show again. A different skill at that time is ignored.
            if(value.m_skillID == skillID)
            {
                value.m_skillID = skillID;
                value.m_show = false;
            }
        }
        else
        {
            value = new SkillUseInfo();
            value.m_casterID = characterID;
            value.m_skillID = skillID;
            value.m_time = time;
            // Caster ID 0 is marked shown immediately, so its effects play as soon as they arrive.
            if(characterID == 0)
            {
                value.m_show = true;
            }
            calll.Add(time, value);
        }
    }
    
    /// <summary>
    /// Effects for a caster and time never registered through Use are dropped.
    /// </summary>
    public void Effect(long casterID, int skillID, long time, IList<ProtoNetWorkMessage.skill_effect> effect)
    {
        Dictionary<long, SkillUseInfo> calll;
        SkillUseInfo info;
        if (m_dic.TryGetValue(casterID, out calll))
        {
            if(calll.TryGetValue(time, out info))
            {
                // The 3-unit ReCheck timer is a fallback: if Show never arrives, the buffered
                // effects are forced to play.
                info.m_timeTask = TimeTaskManager.instance.AddTask(ReCheck, 3, info);
                // Death reactions (OnDead) happen inside Effect at once, even before the cast is
                // shown. When Check also finishes, the timer is cancelled and this cast is dropped.
                if(info.Effect(effect, casterID))
                {
                    TimeTaskManager.instance.RemoveTask(info.m_timeTask);
                    calll.Remove(time);
                }
            }
        }
        
    }

    /// <summary>
    /// Called when the cast is displayed. If the effect results are already buffered, Check plays
    /// them. Only that cast is then removed.
    /// </summary>
    public void Show(long casterID, int skillID, long time)
    {
        Dictionary<long, SkillUseInfo> calll;
        SkillUseInfo info;
        if (m_dic.TryGetValue(casterID, out calll))
        {
            if (calll.TryGetValue(time, out info))
            {
                if(info.OnShow())
                {
                    TimeTaskManager.instance.RemoveTask(info.m_timeTask);
                    calll.Remove(time);
                }
            }
        }
    }

    /// <summary>
    /// Fallback path: replays Show with the cast's own keys. If the cast was already completed and
    /// removed, Show finds nothing and does nothing.
    /// </summary>
    private void ReCheck(object o)
    {
        SkillUseInfo info = o as SkillUseInfo;
        Show(info.m_casterID, info.m_skillID, info.m_time);
    }

    /// <summary>
    /// Per-cast buffer joining the two arrival orders. Check plays everything only when m_show is
    /// set and at least one effect list is stored.
    /// </summary>
    private class SkillUseInfo
    {
        public bool m_show = false;
        public List<IList<ProtoNetWorkMessage.skill_effect>> m_effectList = null;
        public bool[] m_states;
        public long m_casterID;
        public int m_skillID;
        /// <summary>
        /// Reset for each skill_effect in Effect, so it ends up reflecting only the last one
        /// scanned; Check uses it to suppress hit reactions.
        /// </summary>
        public bool m_dead;
        /// <summary>
        /// The most recent fallback timer, cancelled by the manager when the cast completes.
        /// </summary>
        public TimeTask m_timeTask;
        public long m_time;

        public SkillUseInfo()
        {
            m_effectList = new List<IList<ProtoNetWorkMessage.skill_effect>>();
            m_time = 0;
        }

        public bool OnShow()
        {
            m_show = true;
            return Check();
        }

        /// <summary>
        /// Each call appends another result list, so several effect messages for one cast are all
        /// played together by Check.
        /// </summary>
        public bool Effect(IList<ProtoNetWorkMessage.skill_effect> effectList, long casterid)
        {
            m_effectList.Add(effectList);
            foreach(ProtoNetWorkMessage.skill_effect sf in effectList)
            {
                // Effect type 5 marks a kill; OnDead runs now for that target with the caster's
                // ID.
                m_dead = false;
                foreach(ProtoNetWorkMessage.role_effect_info ref_ in sf.effects)
                {
                    if(ref_.effect_type == 5)
                    {
                        m_dead = true;
                        break;
                    }
                }
                if(m_dead)
                {
                    CharacterBase cb = CharacterManager.instance.GetCharacter(sf.targetid);
                    if(cb != null)
                    {
                        cb.OnDead(casterid);
                    }
                }
            }
            
            return Check();
        }

        /// <summary>
        /// Returns true once it has played and cleared the buffer; false means keep waiting.
        /// </summary>
        private bool Check()
        {
            if (m_show && m_effectList.Count > 0)
            {
                ProtoNetWorkMessage.role_effect_info[] infos;
                SkillDef sd = SkillDefManager.instance.GetDataByID(m_skillID);
                // A missing SkillDef skips the shake, the auto-target logic and passes null to
                // OnShowHitEffect.
                if(sd != null && sd.m_shake == 1)
                {
                    Scene.SceneEventManager.instance.OnEvent<int, int>(Scene.SceneEventEnum.Camera_Shake, sd.m_shakeTime, sd.m_shakeRange);
                }
                foreach (IList<ProtoNetWorkMessage.skill_effect> effectList in m_effectList)
                {
                    foreach (ProtoNetWorkMessage.skill_effect sf in effectList)
                    {
                        CharacterBase cb = CharacterManager.instance.GetCharacter(sf.targetid);
                        if (cb == null) continue;
                        if(sd != null 
                            && sf.targetid == MainCharacter.instance.m_control.m_info.m_ID)
                        {
                            // When skill types 1, 6, 8 or 9 hit the main character, another caster
                            // becomes the selected target. This happens if nothing is selected, or
                            // if the current selection is not a player and the caster is.
                            if(sd.m_type == 1 || sd.m_type == 6 || sd.m_type == 8 || sd.m_type == 9)
                            {
                                if(m_casterID != sf.targetid)
                                {
                                    CharacterBase cb1 = CharacterManager.instance.GetCharacter(m_casterID);
                                    if(cb1 != null)
                                    {
                                        if(GameGlobalData.instance.m_seleteChatacter == null)
                                        {
                                            GameGlobalData.instance.m_seleteChatacter = cb1 as MessageCharacterController;
                                            Scene.SceneEventManager.instance.OnEvent<MessageCharacterController>(Scene.SceneEventEnum.SeleteCharacterChange, GameGlobalData.instance.m_seleteChatacter);
                                        }
                                        else if(GameGlobalData.instance.m_seleteChatacter.m_info.m_objType != OBJECT_TYPE.NTYPE_PLAYER
                                            && cb1.m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER)
                                        {
                                            GameGlobalData.instance.m_seleteChatacter = cb1 as MessageCharacterController;
                                            Scene.SceneEventManager.instance.OnEvent<MessageCharacterController>(Scene.SceneEventEnum.SeleteCharacterChange, GameGlobalData.instance.m_seleteChatacter);
                                        }
                                    }
                                }
                            }
                        }
                                
                        // Slots are indexed by effect_type, so types must be 0 to 10 or this
                        // throws. A later entry of the same type overwrites an earlier one.
                        infos = new ProtoNetWorkMessage.role_effect_info[11];
                        foreach (ProtoNetWorkMessage.role_effect_info info in sf.effects)
                        {
                            infos[info.effect_type] = info;
                        }
                        //死亡
                        if (infos[5] != null)
                        {
                            // A death result takes priority; the hurt animation (type 3) plays
                            // only if there is no death and m_dead is false.
                            cb.OnAnimationDead(m_casterID);
                        }
                        else if (m_dead == false)
                        {
                            //受伤动作
                            if(infos[3] != null)
                            {
                                cb.OnHit(m_casterID);
                            }
                            
                        }
                        //战斗受到伤害
                        if (infos[2] != null)
                        {
                            // Damage numbers update the main head HP bar for the main character,
                            // or the other head bar when the target is the current selection.
                            cb.OnShowDamage(infos[2].data, cb.mMainCharacter);
                            if(cb.mMainCharacter)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.MainHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                            else if(GameGlobalData.instance.m_seleteChatacter != null 
                                   && cb.m_info.m_ID == GameGlobalData.instance.m_seleteChatacter.m_info.m_ID)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.OtherHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                        }

                        if (infos[7] != null)
                        {
                            // Type 7 revives the target, then refreshes the same HP bar as damage
                            // does.
                            cb.Alive();
                            if (cb.mMainCharacter)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.MainHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                            else if (GameGlobalData.instance.m_seleteChatacter != null
                                   && cb.m_info.m_ID == GameGlobalData.instance.m_seleteChatacter.m_info.m_ID)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.OtherHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                        }
                        //播放受击特效
                        if(infos[8] == null && infos[9] == null)
                        {
                            // The generic hit effect is skipped whenever type 8 or type 9 is
                            // present.
                            cb.OnShowHitEffect(sd);
                        }
                        // Type 10 also plays the hurt reaction, while types 8, 1 and 9 apply only
                        // their effect; all but type 1 refresh the HP bar.
                        if(infos[10] != null)
                        {
                            cb.OtherEffect(infos[10], m_casterID, m_skillID);
                            cb.PlayHurt();
                            if (cb.mMainCharacter)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.MainHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                            else if (GameGlobalData.instance.m_seleteChatacter != null
                                   && cb.m_info.m_ID == GameGlobalData.instance.m_seleteChatacter.m_info.m_ID)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.OtherHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                        }
                        if (infos[8] != null)
                        {
                            cb.OtherEffect(infos[8], m_casterID, m_skillID);
                            if (cb.mMainCharacter)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.MainHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                            else if (GameGlobalData.instance.m_seleteChatacter != null
                                   && cb.m_info.m_ID == GameGlobalData.instance.m_seleteChatacter.m_info.m_ID)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.OtherHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                        }
                        if (infos[1] != null)
                        {
                            cb.OtherEffect(infos[1], m_casterID, m_skillID);
                        }
                        if (infos[9] != null)
                        {
                            cb.OtherEffect(infos[9], m_casterID, m_skillID);
                            if(cb.mMainCharacter)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.MainHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                            else if(GameGlobalData.instance.m_seleteChatacter != null 
                                   && cb.m_info.m_ID == GameGlobalData.instance.m_seleteChatacter.m_info.m_ID)
                            {
                                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.OtherHeadHpInfoChange, cb.m_info.m_HP, cb.m_info.m_maxHP);
                            }
                        }
                    }
                }
                // Clearing the buffer and the shown flag lets a later Use registration at the same
                // time start over.
                m_effectList.Clear();
                m_show = false;
                return true;
            }

            return false;
        }


    }
    
}
