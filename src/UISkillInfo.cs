/*
 * Shows the details of the selected skill and acts on them. Selete, reached through the
 * Skill_Selete event, fills the headings, level requirements, source text and cost labels, and
 * decides whether the learn button is shown. A cost is a string of two ';'-separated entries, each
 * "type,itemid,num"; SetNeed parses it for display and Learn parses it to act. The learn-button
 * event calls Learn, Refresh_Skill re-runs Selete for the same skill family, and a slot click
 * equips the selected skill.
 */
using UnityEngine;
using SingleInstance;

public class UISkillInfo : MonoBehaviour
{

    [SerializeField]
    UILabel m_learnLV;//需要等级

    [SerializeField]
    UILabel m_get1;//获取
    [SerializeField]
    UILabel m_get2;

    [SerializeField]
    UILabel m_head;//学习消耗
    [SerializeField]
    UILabel m_head1;//当前条件
    [SerializeField]
    UILabel m_head2;//习得属性
    [SerializeField]
    UILabel m_head3;//下级条件

    [SerializeField]
    UILabel m_need1;
    [SerializeField]
    UILabel m_need2;

    [SerializeField]
    UILabel m_message;

    [SerializeField]
    UILabel m_btnLab;

    [SerializeField]
    UISeleteSkillNode m_node;
    [SerializeField]
    UIButton m_learnButton;



    [SerializeField]
    GameObject m_eff;


    /// <summary>
    /// The last selected skill, read without a null check by RefreshSkill, Learn and ClickSetSlot,
    /// so those need a selection to have been made first.
    /// </summary>
    Skill m_skill;
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<Skill>(UIEventEnum.Skill_Selete, Selete);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Skill_Learn_Button,OpenLearnFace);
        SingleInstance<UIEventManager>.instance.AddEvent<Skill>(UIEventEnum.Refresh_Skill, RefreshSkill);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SkillSlot_OnClick, ClickSetSlot);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<Skill>(UIEventEnum.Skill_Selete, Selete);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Skill_Learn_Button, OpenLearnFace);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Skill>(UIEventEnum.Refresh_Skill, RefreshSkill);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SkillSlot_OnClick, ClickSetSlot);
    }
    /// <summary>
    /// 选中技能
    /// </summary>
    /// <param name="skill"></param>
    void Selete(Skill skill)
    {        
        m_skill = skill;
        m_node.SetNode(skill);
        SkillDef def = skill.GetInfo();
        // Holds the result of SetNeed for the cost that applies: the study cost when the skill is
        // unlearned, the level-up cost when it is learned.
        bool bIsNeedEnomgh = false;
        //替换文字
        if (!skill.IsLearn())
        {

            // Unlearned passive and active skills use different heading and button texts; within
            // each branch, m_head and m_btnLab share one text id.
            if (skill.IsPassivitySkill())
            {
                m_head.text = SingleInstance<LanguageManager>.instance.GetValueById(10105);
                m_head2.text = SingleInstance<LanguageManager>.instance.GetValueById(10106);
                m_btnLab.text = SingleInstance<LanguageManager>.instance.GetValueById(10105);
            }
            else
            {
                m_head.text = SingleInstance<LanguageManager>.instance.GetValueById(60086);
                m_head2.text = SingleInstance<LanguageManager>.instance.GetValueById(60089);
                m_btnLab.text = SingleInstance<LanguageManager>.instance.GetValueById(60086);
            }                
            m_head1.text = SingleInstance<LanguageManager>.instance.GetValueById(60088);
         
            m_head3.text = SingleInstance<LanguageManager>.instance.GetValueById(60090);

            string learn = def.m_study_level.ToString();
            // The requirement is wrapped in NGUI color tags: red when it is above the main
            // character's level, dark otherwise. For example, 30 at level 25 becomes
            // "[ff0000]30[-]".
            if (def.m_study_level > MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_level)
            {
                learn = string.Format("[ff0000]{0}[-]", learn);
            }
            else
            {
                learn = string.Format("[2b251d]{0}[-]", learn);
            }
            m_learnLV.text = learn;
            //获取
            m_message.gameObject.SetActive(false);
            string _get1 = string.Empty;
            string _get2 = string.Empty;
            // m_getInfo holds two ';'-separated language ids. The second is looked up only if it
            // is non-zero, and any other number of parts leaves both source texts empty.
            if (def.m_getInfo != string.Empty)
            {
                string[] m = def.m_getInfo.Split(key1);
                if (m.Length == 2)
                {
                    _get1 = SingleInstance<LanguageManager>.instance.GetValueById(int.Parse(m[0]));
                    int tem = int.Parse(m[1]);
                    if (tem != 0)
                    {
                        _get2 = SingleInstance<LanguageManager>.instance.GetValueById(tem);
                    }

                }


            }
            m_get1.text = _get1;
            m_get2.gameObject.SetActive(true);
            m_get2.text = _get2;

            bIsNeedEnomgh = SetNeed(def.m_study_cost);

        }
        else
        {
            if (skill.IsPassivitySkill())
            {
                m_head.text = SingleInstance<LanguageManager>.instance.GetValueById(10108);
                m_head1.text = SingleInstance<LanguageManager>.instance.GetValueById(10109);
                m_btnLab.text = SingleInstance<LanguageManager>.instance.GetValueById(10108);
            }
            else
            {
                m_head.text = SingleInstance<LanguageManager>.instance.GetValueById(60087);
                m_head1.text = SingleInstance<LanguageManager>.instance.GetValueById(60095);
                m_btnLab.text = SingleInstance<LanguageManager>.instance.GetValueById(60087);
            }
            m_head2.text = SingleInstance<LanguageManager>.instance.GetValueById(60088);
            m_head3.text = SingleInstance<LanguageManager>.instance.GetValueById(60104);
            // The next level is looked up at id + 1, e.g. 200104 after 200103. When that
            // definition is missing, or the id is 100101 or 100105, the current definition is
            // shown instead.
            int next_id = def.m_id + 1;
            string min = def.m_limit_level.ToString();
            if (def.m_limit_level > MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_level)
            {
                min = string.Format("[ff0000]{0}[-]", min);
            }
            else
            {
                min = string.Format("[2b251d]{0}[-]", min);
            }
            // For a learned skill, m_get1 shows the colored limit level instead of the source
            // text.
            m_get1.text = min;
            SkillDef next = SingleInstance<SkillDefManager>.instance.GetDataByID(next_id);
            if (next == null || def.m_id == 100101 || def.m_id == 100105)
            {
                next = def;
            }



            m_message.gameObject.SetActive(true);

                m_message.text = next.m_explain;


            // m_learnLV shows the shown definition's m_level, colored against the main character's
            // level.
            if (next.m_level > MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_level)
            {
                m_learnLV.text = string.Format("[ff0000]{0}[-]", next.m_level);
            }
            else
            {

                m_learnLV.text = string.Format("[2b251d]{0}[-]", next.m_level);
            }


            m_get2.gameObject.SetActive(false);

            bIsNeedEnomgh = SetNeed(def.m_level_up);

        }
        // l is the level gate: the study level for unlearned skills, the limit level for learned
        // ones. It is compared with the level in the player data.
        int l = !skill.IsLearn() ? skill.GetInfo().m_study_level : skill.GetInfo().m_limit_level;
        if (skill.CanLevelUp() && l <= SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level)
        {
            // The button appears only if the costs are met and, for a learned skill, exp equals
            // m_proficiency exactly; for example, exp 80 of 100 hides it.
            if (bIsNeedEnomgh && (!skill.IsLearn() || skill.exp == def.m_proficiency))
            {
                m_learnButton.gameObject.SetActive(true);
                m_learnButton.isEnabled = true;
                m_learnButton.SetState(UIButtonColor.State.Normal,true);
                m_eff.SetActive(true);
            }
            else
            {
                m_learnButton.gameObject.SetActive(false);
                m_learnButton.isEnabled = false;
                m_learnButton.SetState(UIButtonColor.State.Disabled,false);
                m_eff.SetActive(false);
            }
        }
        else
        {
            m_learnButton.gameObject.SetActive(false);
            m_learnButton.SetState(UIButtonColor.State.Disabled, false);
            m_learnButton.isEnabled = false;
            m_eff.SetActive(false);
        }
        if (!skill.IsLearn())
        {
            string[] Items = def.m_level_up.Split(key1);
            if (Items.Length == 2)
            {
                for (int i = 0; i < 2; i++)
                {
                    string item = Items[i];

                    string[] g = item.Split(key2);
                    int type = int.Parse(g[0]);
                    int itemid = int.Parse(g[1]);
                    int num = int.Parse(g[2]);
                }
            }
        }

    }

    /// <summary>
    /// 初始化升级消耗
    /// </summary>
    /// <param name="up"></param>
    /// <returns></returns>
    bool SetNeed(string up)
    {
        // up must be "type,itemid,num;type,itemid,num", e.g. "3,0,500;7,12,2". Any other entry
        // count clears both labels and returns false, and an entry with fewer than three integers
        // makes the parse throw.
        string[] Items = up.Split(key1);
        bool canLearn = true;


        if (Items.Length != 2)
        {
            canLearn = false;

            m_need1.text = string.Empty;
            m_need2.text = string.Empty;
        }
        else
        {
            for (int i = 0; i < 2; i++)
            {
                string item = Items[i];

                string[] g = item.Split(key2);
                int type = int.Parse(g[0]);
                int itemid = int.Parse(g[1]);
                int num = int.Parse(g[2]);
                string str = string.Empty;
                // Type 3 checks bind coin and type 7 checks the package count of itemid. Other
                // types leave the text empty and do not change the result.
                switch (type)
                {
                    case 3:
                        {
                            int n = SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin;
                            string name = SingleInstance<LanguageManager>.instance.GetValueById(40007);
                            str = ("[2b251d]"+name + "[-]");
                            if (n < num)
                            {
                                canLearn = false;
                                // The amount is shown in red when the player holds less than num,
                                // and canLearn then stays false for the rest of the loop.
                                str=str+ ("[FF0000] X" + num.ToString());
                            }
                            else
                            {
                                str = str + ("[2b251d] X" + num.ToString());
                            }
                        }
                        break;
                    case 7:
                        {

                            int n = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(itemid);

                            ItemDef itemDef = SingleInstance<ItemDefManager>.instance.GetDataByID(itemid);
                            if (n < num)
                            {
                                str = "[FF0000]" +  itemDef.m_name + " *" + num.ToString();
                                canLearn = false;
                            }
                            else
                            {
                                str = "[2b251d]" + itemDef.m_name + " *"+num.ToString();
                            }

                        }
                        break;
                    default:
                        {

                        }
                        break;
                }
                // Entry 1 goes to m_need1 and entry 0 to m_need2, so in the example above the item
                // cost shows in m_need1 and the coin cost in m_need2.
                if (i == 1)
                {
                    m_need1.text = str;
                }
                else
                {
                    m_need2.text = str;
                }
            }
            // The button state follows canLearn here; Selete then sets visibility and state again
            // from the same result.
            if (canLearn)
            {
                 m_learnButton.SetState(UIButtonColor.State.Normal, true);
            }
            else
            {
                m_learnButton.SetState(UIButtonColor.State.Disabled, false);
            }
        }
        return canLearn;
    }

    /// <summary>
    /// Separators for the cost strings: ';' between entries and ',' inside an entry.
    /// </summary>
    static char[] key1 = new char[]{';'};
    static char[] key2 = new char[] { ',' };
    void OpenLearnFace()
    {
        Learn();

    }

    public void OpenSetFace()
    {
        
    }

    void RefreshSkill(Skill skill)
    {
        // Ids that are equal after integer division by 10 count as the same skill. For example,
        // 100101 and 100102 both give 10010, while 100110 gives 10011.
        if (m_skill.GetInfo().m_id / 10 == skill.GetInfo().m_id / 10)//如果同一技能就刷新一下
        {
            Selete(skill);
        }
    }

    public void Learn()
    {
        SkillDef def = m_skill.GetInfo();
        // The cost read here matches the one SetNeed showed: the study cost before learning, the
        // level-up cost after.
        string[] Items = !m_skill.IsLearn() ? def.m_study_cost.Split(key1) : def.m_level_up.Split(key1);
        bool sent = false;

        if (Items.Length == 2)
        {
            for (int i = 0; i < 2; i++)
            {
                string item = Items[i];

                string[] g = item.Split(key2);
                int type = int.Parse(g[0]);
                int itemid = int.Parse(g[1]);
                int num = int.Parse(g[2]);

                // Only type 7 entries act here. When both entries are type 7 and affordable, the
                // level-up request is sent once.
                switch (type)
                {
                    case 7:
                        {
                            int n = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(itemid);

                            ItemDef itemDef = SingleInstance<ItemDefManager>.instance.GetDataByID(itemid);
                            if (n >= num)
                            {
                                ProtoNetWorkMessage.c2gs_level_up_skill request1 = new ProtoNetWorkMessage.c2gs_level_up_skill();
                                request1.skill_id = m_skill.GetInfo().m_id;
                                if (!sent)
                                    SingleInstance<MapServer>.instance.Send(request1, ProtoNetWorkMessage.GameCode.cmd_c2gs_level_up_skill);
                                sent = true;
                            }
                            else
                            {
                                // With too few items, the player gets a message when outside the
                                // world map. If the player is below the skill map's minimum level,
                                // a message naming that level is shown. Otherwise a pre-transfer
                                // request to the skill's map position is sent. With one affordable
                                // entry and one short entry, both paths run.
                                if (SceneHelper.s_currentMapType != CommonEnum.Map_Type.World_Map)
                                {
                                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70347)); 
                                }
                                else if (Helpers.playerInfo.m_level < SingleInstance<MapDefManager>.instance.GetDataByID(def.m_mapID).m_minLevel)
                                {
                                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(940601), SingleInstance<MapDefManager>.instance.GetDataByID(def.m_mapID).m_minLevel)); 
                                }
                                else
                                {
                                    // The skill's m_posX and m_posY become the x and z of a client
                                    // position, which Vector3SCChange.C2S converts into the
                                    // integer coordinates the request carries.
                                    Vector3 vec = new Vector3(def.m_posX*1f, 0, def.m_posY*1f);
                                    int x;int y;int z;
                                    Vector3SCChange.C2S(vec, out x, out y, out z);
                                    ProtoNetWorkMessage.c2gs_pre_transfer_shoes request = new ProtoNetWorkMessage.c2gs_pre_transfer_shoes();
                                    request.map_data_id = def.m_mapID;
                                    request.x = x;
                                    request.y = y;
                                    request.z = z;
                                    request.use_type = 6;
                                    request.use_id = 0;
                                    SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_transfer_shoes);
                                    AudioPlayHelper.PlaySFX(4032);
                                }
                            }



                        }
                        break;
                    default:
                        {

                        }
                        break;
                }


            }
        }
        
    }

    private void ClickSetSlot(int index)
    {
        // The local slot data is updated before the request is sent, without waiting for a reply.
        SingleInstance<GameGlobalData>.instance.playerData.m_skill.SetSlot(index, m_skill.GetInfo().m_id);

        ProtoNetWorkMessage.c2gs_set_skill request = new ProtoNetWorkMessage.c2gs_set_skill();
        request.skill_id = m_skill.GetInfo().m_id;
        request.position = index;
        SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_set_skill);
        
    }
}
