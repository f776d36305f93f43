/*
 * Drives a server-mirrored arena opponent against the main character. Once InitFightData has bound
 * the PlayerBase on this object and the main character's transform, Update runs AutoRobotAI on a
 * timer and UpdateSkillMove every frame. AutoRobotAI tries the skills in turn and hands each to
 * UseSkill. UseSkill either sends a use-skill message when the target is within the skill's
 * distance, or sets bSkillMove and remembers the skill id. While bSkillMove is set,
 * UpdateSkillMove re-aims at the target every 0.1 s through the TragetVec setter and retries the
 * remembered skill once in range. Each local Move or Stop is paired with a mirror message to
 * MapServer.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using System.Collections.Generic;
using UnityEngine;

public class ArenaRobot : MonoBehaviour {

    /// <summary>
    /// Skills the robot may cast, keyed by skill id. InitFightData fills it with Add, so a repeated
    /// id throws.
    /// </summary>
    private Dictionary<int,Skill> PlayerSkillDic = new Dictionary<int, Skill>();
    private PlayerBase Player;
    private Vector3 tragetvec = Vector3.zero;
    private Transform TrageTrans;
    private int RangNum;

    /// <summary>
    /// Countdown to the next AI tick. Starting at 0.1 delays the first tick by about 0.1 s, and
    /// after each tick it is reset to 0.5.
    /// </summary>
    private float pooltime = 0.1f;

    /// <summary>
    /// True while the robot walks toward the target to get within SkillRange of currentSkillId;
    /// while set, AI ticks return early.
    /// </summary>
    private bool bSkillMove;

    private int currentSkillId;

    /// <summary>
    /// Reach of the skill that started the chase, clamped by UseSkill to at least 1.
    /// </summary>
    private int SkillRange;

    //碰撞计时器
    private float skillMovejudge = 0.1f;

    private bool bSetState;


    /// <summary>
    /// Vertices of the NavMesh triangulation taken in Start; when non-empty, AutoMove takes its
    /// destination coordinates from them instead of the scene size.
    /// </summary>
    private Vector3[] navVertices;

    private int[] navIndices;

    private bool buseskill;

    /// <summary>
    /// Position in the skill snapshot that the next AI tick tries; it wraps to 0 after the last
    /// skill.
    /// </summary>
    private int outIndex = 0;

    void Start()
    {
        //NavMesh
        NavMesh.Triangulate(out navVertices, out navIndices);
    }

    /// <summary>
    /// Setting this records the chase point and, unless the state machine forbids moving or a skill
    /// is playing, starts a local Move there and reports it to the server. The value is stored even
    /// when the move is refused.
    /// </summary>
    private Vector3 TragetVec
    {
        get {
            return tragetvec;
        }
        set {
            tragetvec = value;

            if (!Player.m_machine.GetState().IsCanMove() || Player.m_machine.GetState().KindOf(CharacterStateType.SKILL_STATE))
                return;
            float lRunDis = Vector3.Distance(Player.transform.localPosition, tragetvec);
            // The end time is ServerTime plus the travel time in ms: a 6-unit run at m_speed 3
            // gives 6 / 3 * 1000 = 2000 ms.
            Player.Move(Player.transform.localPosition, tragetvec, MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime, (long)(lRunDis / Player.Info.m_speed * 1000f) + MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime);
            SendTouchMoveMsg(tragetvec);
        }

    }

    void Update()
    {
        // Nothing runs before the fight begins, before InitFightData has set the target and
        // Player, or after the main character dies.
        if (!SingleInstance<Helpers>.instance.IsBeginFight)
            return;

        if (TrageTrans == null)
            return;

        if (Player == null)
            return;
        

        if (MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_dead)
            return;

        // Example: once pooltime drops below zero (say -0.01) the AI runs, and the next run comes
        // a little over 0.5 s later.
        if (pooltime < 0)
        {
            pooltime = 0.5f;
            AutoRobotAI();

        }
        else
        {
            pooltime -= Time.deltaTime;
        }

        // The chase is checked every frame, independent of the AI timer.
        UpdateSkillMove();
    }

    void OnDestroy()
    {
        Player = null;
        PlayerSkillDic.Clear();
        TrageTrans = null;
    }

    /// <summary>
    /// Must be called before Update can act, since Player and TrageTrans start null. A second call
    /// throws because the skill ids are already keys.
    /// </summary>
    public void InitFightData()
    {
        Player = transform.GetComponent<PlayerBase>();
        TrageTrans = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.transform;
        for (int i = 0; i < UArenaData.instance.RobotSkill.Count; i++)
        {
            PlayerSkillDic.Add(UArenaData.instance.RobotSkill[i], new Skill(UArenaData.instance.RobotSkill[i], true));
        }
        // Turns the robot 180 degrees about Y.
        Player.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
    }

    /// <summary>
    /// Returns true only when it has issued a move, which makes AutoRobotAI skip skill use for that
    /// tick.
    /// </summary>
    bool AutoMove()
    {
        RangNum = UnityEngine.Random.Range(1, 11);
        if (RangNum == 15)
        {
            if (Player.m_machine.GetState().IsCanMove() && !bSkillMove)
            {
                int lheiht = SingleInstance<GameGlobalData>.instance.mapData.SceneHeight - 20;
                int lheih = SingleInstance<GameGlobalData>.instance.mapData.SceneWidth - 20;

                float x, z;
                // With no NavMesh vertices, each coordinate is a random integer from 5 up to the
                // scene size less a 20-unit margin.
                if (navVertices.Length <= 0)
                {
                     x  = UnityEngine.Random.Range(5, lheiht);
                     z  = UnityEngine.Random.Range(5, lheih);
                }
                else 
                {
                     x = navVertices[UnityEngine.Random.Range(0, navVertices.Length - 1)].x;
                     z = navVertices[UnityEngine.Random.Range(0, navVertices.Length - 1)].z;
                }

                float len = Vector3.Distance(Player.transform.localPosition, new Vector3(x, 0, z));
                //限制怪兽的移动范围
                if (len < 2 || len > 15)
                {
                    // A rejected destination triggers another draw, and the call still returns
                    // true, so the tick ends without skill use.
                    AutoMove();
                    return true;
                }

                Player.Move(Player.transform.localPosition, new Vector3(x, Player.transform.localPosition.y, z), MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime, (long)(len / Player.Info.m_speed * 1000f) + MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime);
                SendTouchMoveMsg(new Vector3(x, Player.transform.localPosition.y, z));
                return true;
                
            }
        }
        return false;
    }

    /// <summary>
    /// Runs once per timer tick. It returns early when the robot is dead, mid-skill or already
    /// chasing, so a chase in progress is never replaced by a new skill choice.
    /// </summary>
    void AutoRobotAI()
    {
        if (Player.m_bDead)
            return;

        if (Player.m_machine.GetState().KindOf(CharacterStateType.SKILL_STATE))
            return;

        if (bSkillMove)
            return;

        if (AutoMove())
            return;

        buseskill = false;

        // Snapshot of the dictionary in its enumeration order, indexed by outIndex, so at least
        // one skill is expected. With 3 skills, successive ticks try indices 0, 1, 2, 0, and so
        // on.
        List<KeyValuePair<int, Skill>> lStateList = new List<KeyValuePair<int, Skill>>(PlayerSkillDic);

        Skill lSkill = lStateList[outIndex].Value;

        if (lSkill.GetInfo() != null)
        {
            float len = Vector3.Distance(Player.transform.localPosition, TrageTrans.localPosition);

            if (lSkill.GetCD().Equals(0) && UseSkill(lSkill))
            {
            }
        }

        // The index advances whether or not the skill fired, so a skill that could not be used
        // waits for its next turn.
        outIndex++;
        if (outIndex >= lStateList.Count)
            outIndex = 0;
    }

    /// <summary>
    /// Returns true only when the use-skill message is sent. Out of range, it starts a chase by
    /// setting bSkillMove and currentSkillId and returns false. When MP is short, the skill is on
    /// cooldown, or the state forbids skills, it changes nothing.
    /// </summary>
    bool UseSkill(Skill skill)
    {

        if (Player.m_machine.GetState().KindOf(CharacterStateType.SKILL_STATE))
            return false;

        if (Player.m_machine.GetState().IsCanSkill())
        {
            SkillDef info = skill.GetInfo();
            if (info.m_mp > Player.m_info.m_MP || skill.GetCD() != 0)
            {
                return false;
            }

            SkillRange = info.m_distance;

            // A distance of zero or less is treated as 1, so the in-range test in UpdateSkillMove
            // can succeed.
            if (SkillRange <= 0)
                SkillRange = 1;

            float distemp = Vector3.Distance(Player.transform.localPosition, TrageTrans.localPosition);

            if (distemp > SkillRange )
            {
                bSkillMove = true;
                currentSkillId = info.m_id;
                return false;
            }
            bSkillMove = false;
            
            SendUseSkillMsg(skill);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Polls every 0.1 s while chasing. If the target is gone or dead, the robot stops locally and
    /// on the server and drops the chase. In range, it stops and retries the remembered skill
    /// through UseSkill; if that fails for MP or cooldown, the chase simply ends. Otherwise the
    /// target's current position is fed to TragetVec to re-path.
    /// </summary>
    void UpdateSkillMove()
    {
        if (bSkillMove == true)
        {
            //碰撞检测
            if (skillMovejudge <= 0.0f)
            {
                skillMovejudge = 0.1f;

                //原本攻击对象已经死亡,不再进行技能移动
                if (null == TrageTrans || MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_dead)
                {
                    bSkillMove = false;
                    Player.Stop(Player.transform.localPosition, Player.transform.localPosition, MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime, MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime);


                    SendStopMoveMsg();    
                    return;
                }
                
                //相对地图来说,在技能距离之内
                if (Vector3.Distance(TrageTrans.localPosition, Player.transform.localPosition) <= SkillRange || Vector3.Distance(Player.transform.localPosition, TrageTrans.localPosition) <= 1)
                {
                    Player.Stop(Player.transform.localPosition, Player.transform.localPosition, MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime, MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime);
                    SendStopMoveMsg();
                    bSkillMove = false;

                    // A zero id means no skill was recorded, so there is nothing to cast.
                    if (currentSkillId == 0)
                    {
                        bSkillMove = false;
                        return;

                    }

                    UseSkill(GetPlayerSkill(currentSkillId));
                }
                else
                {
                    //还得继续移动
                    TragetVec = TrageTrans.localPosition;
                }
            }
            else
                skillMovejudge -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Returns null for an id not in the robot's skill list.
    /// </summary>
    public Skill GetPlayerSkill(int sID)
    {
        if (PlayerSkillDic.ContainsKey(sID))
        {
            return PlayerSkillDic[sID];
        }
        return null;
    }

    /// <summary>
    /// Units are scaled by 100000 and truncated to int, with Unity's z sent as pos_y: x = 12.345
    /// becomes 1234500. The predicted position is the current position plus m_speed along the unit
    /// direction to pos, stamped 500 ms after the message time. When pos equals the current
    /// position the direction is zero, so the prediction is the current position.
    /// </summary>
    private void SendTouchMoveMsg(Vector3 pos)
    {
        c2gs_mirror_move lmirrorMove = new c2gs_mirror_move();

        lmirrorMove.map_data_id = SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
        lmirrorMove.pos_x = (int)(pos.x * 100000);
        lmirrorMove.pos_y = (int)(pos.z * 100000);
        lmirrorMove.pos_z = 0;

        lmirrorMove.time = MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime;

        Vector3 MToTarg = (pos - Player.transform.localPosition).normalized;

        Vector3 lvecSper = Player.transform.localPosition + MToTarg * Player.m_info.m_speed;
        pre_pos_info lpreInfo = new pre_pos_info();

        lpreInfo.x = (int)(lvecSper.x * 100000);
        lpreInfo.y = (int)(lvecSper.z * 100000);
        lpreInfo.z = 0;

        lpreInfo.time = lmirrorMove.time + 500L;
        lmirrorMove.pos_infos = lpreInfo;
        lmirrorMove.mirror_id = Player.m_info.m_ID;

        SingleInstance<MapServer>.instance.Send(lmirrorMove, GameCode.cmd_c2gs_mirror_move);
    }

    /// <summary>
    /// Reports the robot's current position as its stop point, in the same scaled x/z layout as
    /// SendTouchMoveMsg.
    /// </summary>
    private void SendStopMoveMsg()
    {
        c2gs_mirror_stop_move lmirrorMove = new c2gs_mirror_stop_move();

        lmirrorMove.map_data_id = SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
        lmirrorMove.pos_x = (int)(Player.transform.localPosition.x * 100000);
        lmirrorMove.pos_y = (int)(Player.transform.localPosition.z * 100000);
        lmirrorMove.pos_z = 0;
        lmirrorMove.time = MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime;
        lmirrorMove.mirror_id = Player.m_info.m_ID;

        SingleInstance<MapServer>.instance.Send(lmirrorMove, GameCode.cmd_c2gs_mirror_stop_move);
    }

    private void SendUseSkillMsg(Skill skill)
    {
        c2gs_mirror_use_skill skillpkt = new c2gs_mirror_use_skill();

        skillpkt.skill_id = skill.GetInfo().m_id;
        skillpkt.targetid = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_ID;
        // Uses DelayServerTime, while the move messages use ServerTime.
        skillpkt.time = MonoSingleInstanceDontDestroy<WinMain>.instance.DelayServerTime;
        skillpkt.mirror_id = Player.m_info.m_ID;
        SingleInstance<MapServer>.instance.Send(skillpkt, GameCode.cmd_c2gs_mirror_use_skill);
    }

}
