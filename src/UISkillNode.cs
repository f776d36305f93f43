/*
 * Shows one skill entry in a list. SetNode fills the icon, name, level, proficiency bar and lock
 * or requirement text from the skill's definition, and decides whether the upgrade marker is
 * visible. From Start until OnDestroy the node listens on the UI event manager. A click raises a
 * select event carrying its skill, the select event makes nodes reset their highlight, a skill
 * refresh redraws nodes in the same id group of ten, and an info refresh redraws with the stored
 * skill. A separate play button raises a movie event, and it is only shown for non-passive skills.
 */
using UnityEngine;
using SingleInstance;

public class UISkillNode : MonoBehaviour
{
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_lock;
    [SerializeField]
    private UILabel m_lv;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UISprite m_iconBack;
    [SerializeField]
    private UILabel m_per;
    [SerializeField]
    private UISlider m_preSprite;
    [SerializeField]
    private UISprite m_kuang;
    [SerializeField]
    private UILabel m_message;
    [SerializeField]
    private UISprite m_up;

    [SerializeField]
    private GameObject m_moviePlay;

    private Skill m_info;

	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(gameObject).onClick = OnSelete;

        SingleInstance<UIEventManager>.instance.AddEvent<Skill>(UIEventEnum.Skill_Selete, CloseSelete);
        SingleInstance<UIEventManager>.instance.AddEvent<Skill>(UIEventEnum.Refresh_Skill, RefreshSkill);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Refresh_SkillInfo, RefreshSkillInfo);

        UIEventListener.Get(m_moviePlay).onClick += MoviePlayCallBack;
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<Skill>(UIEventEnum.Skill_Selete, CloseSelete);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Skill>(UIEventEnum.Refresh_Skill, RefreshSkill);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Refresh_SkillInfo, RefreshSkillInfo);

        UIEventListener.Get(m_moviePlay).onClick -= MoviePlayCallBack;
    }

    public void SetNode(Skill skill)
    {
        var def = skill.GetInfo();

        if (m_icon != null)
        {
            m_icon.spriteName = def.m_icon;
            m_icon.GetComponent<SkillMask>().Set();
        }

        m_name.text = def.m_name;
        m_icon.spriteName = def.m_icon;

        // Learned skills check the level-up cost and unlearned ones the study cost. Both strings
        // go through CanLearn, which also fails unless there are exactly two cost entries.
        bool flag = skill.IsLearn() ? CanLearn(def.m_level_up) : CanLearn(def.m_study_cost);

        if(def.m_study_level > SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level)
        {
            flag = false;
        }

        // A learned skill keeps the marker only when its exp exactly equals the required
        // proficiency, the skill reports it can level up, and the player's level meets the limit
        // level.
        if (skill.IsLearn())
        {
            if(skill.exp != def.m_proficiency)
            {
                flag = false;
            }else
            {
                if(!skill.CanLevelUp())
                {
                    flag = false;
                }else if(skill.GetInfo().m_limit_level > SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level)
                {
                    flag = false;
                }
            } 
        }

        m_up.gameObject.SetActive(flag);

        if (skill.IsLearn())
        {
            m_lock.gameObject.SetActive(false);
            m_lv.text = "LV." + def.m_level;
            if (m_icon != null)
            {
                m_icon.color = Color.white;
            }

            // per is the earned fraction and the slider shows 1 - per, so exp 30 of 120 gives per
            // 0.25 and a slider value of 0.75. With proficiency 0 this float division yields
            // infinity or NaN rather than throwing, and that branch hides the bar anyway.
            float per = skill.exp * 1.0f / def.m_proficiency;

            if (def.m_proficiency == 0)
            {
                m_preSprite.gameObject.SetActive(false);
                m_kuang.gameObject.SetActive(false);
                m_per.text = string.Empty;
            }
            else
            {
                m_preSprite.gameObject.SetActive(true);
                m_kuang.gameObject.SetActive(true);
                m_preSprite.value = 1.0f - per;
                m_per.text = skill.exp + "/" + def.m_proficiency;
            }

            m_message.text = string.Empty;

            m_iconBack.spriteName = "1fra_yizu3";
        }else
        {
            m_preSprite.gameObject.SetActive(false);
            m_kuang.gameObject.SetActive(false);
            m_lock.gameObject.SetActive(true);
            if (m_icon != null)
            {
                m_icon.color = Color.gray;
            }
            m_lv.text = "LV.0";
            m_per.text = string.Empty;

            // The localized template takes the study level as its argument. The number is tagged
            // red when it is above the main character's level and green otherwise.
            var lv = SingleInstance<LanguageManager>.instance.GetValueById(60093);
            var str = def.m_study_level.ToString();

            if (def.m_study_level > MainCharacter.instance.m_control.m_info.m_level)
            {
                str = string.Format("[ff0000]{0}[-]", str);
            }else
            {
                str = string.Format("[00ff00]{0}[-]", str);
            }

            m_message.text = string.Format(lv, str);

            m_iconBack.spriteName = "1fra_yizu2";
        }

        m_info = skill;

        if (m_info != null && !m_info.IsPassivitySkill())
        {
            m_moviePlay.SetActive(true);
        }
        else
        {
            m_moviePlay.SetActive(false);
        }
    }

    /// <summary>
    /// The selected sprite is set after the event is raised. If listeners run during the call, the
    /// reset they trigger on this node is therefore overwritten by the highlight.
    /// </summary>
    public void OnSelete(GameObject go)
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Skill_Selete, m_info);
        m_iconBack.spriteName = "1fra_yizu1";
    }

    /// <summary>
    /// Ignores its argument and restores the normal background according to whether the stored
    /// skill is learned.
    /// </summary>
    private void CloseSelete(Skill skill)
    {
        if (m_info.IsLearn())
        {
            m_iconBack.spriteName = "1fra_yizu3";
        }
        else
        {
            m_iconBack.spriteName = "1fra_yizu2";
        }
    }

    /// <summary>
    /// Integer division by ten groups ids, so 1012 and 1015 both give 101. A refresh for any skill
    /// in the group redraws this node with that skill.
    /// </summary>
    private void RefreshSkill(Skill skill)
    {
        if(m_info.GetInfo().m_id/10 == skill.GetInfo().m_id/10)
        {
            SetNode(skill);
        }
    }

    private void RefreshSkillInfo()
    {
        SetNode(m_info);
    }

    /// <summary>
    /// Parses "type,id,count;type,id,count" and requires exactly two entries. The bound-coin type
    /// compares the player's bound coins with the count, and type 7 compares the held number of
    /// item id with the count. Other types change nothing, and any shortfall makes the result
    /// false. An entry with fewer than three parts makes the indexing throw, and non-numeric text
    /// makes int.Parse throw.
    /// </summary>
    private bool CanLearn(string up)
    {
        string[] value = up.Split(';');

        bool flag = true;

        if (value.Length != 2)
        {
            flag = false;
        }
        else
        {
            for (int i = 0; i < 2; i++)
            {
                string str = value[i];

                string[] str1 = str.Split(',');

                int id = int.Parse(str1[0]);//类型

                int param = int.Parse(str1[1]);//ID等...

                int param1 = int.Parse(str1[2]);//数量...


                string stre = string.Empty;

                switch (id)
                {
                    case (int)Type_Cost.Type_Cost_Ybindcoin://绑定铜币
                        int _useBind = SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin;
                        string _stemp = SingleInstance<LanguageManager>.instance.GetValueById(40007);
                        stre = "[2b251d]" + _stemp + "[-]";

                        if (_useBind < param1)
                        {
                            flag = false;
                            stre += "[FF0000] X" + param1;
                        }
                        else
                        {
                            stre += "[2b251d] X" + param1;
                        }
                        break;

                    case 7://技能书
                        int _hasItem = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(param);
                        ItemDef _info1 = SingleInstance<ItemDefManager>.instance.GetDataByID(param);

                        if (_hasItem < param1)
                        {
                            stre = "[FF0000]" + _info1.m_name + " *" + param1;
                            flag = false;
                        }
                        else
                        {
                            stre = "[2b251d]" + _info1.m_name + " *" + param1;
                        }
                        break;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Needs both a stored skill and its definition before it raises the movie event with the
    /// definition's movie field.
    /// </summary>
    private void MoviePlayCallBack(GameObject sender)
    {
        if (m_info != null && m_info.GetInfo() != null)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SkillMovie_Show, m_info.GetInfo().m_skillmovie);
        }
    }
}
