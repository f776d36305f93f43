/*
 * Runs the main character's automation once per physics tick: walking a NavMesh route (crossing
 * maps through chains of portals when needed), auto-combat with target selection and a skill
 * rotation, walking to and picking up nearby drops, drinking potions, and periodically selling or
 * decomposing equipment. FixedUpdate is the single driver and does nothing until Work is set true;
 * it then runs the arrival check, path stepping, skill approach and fighting in that order, plus a
 * one-second potion timer. Route state is shared through m_autoTarget, m_navPath, m_currentPos and
 * the SelectWay portal chain, which BeginFindWay, SerchMap and FindNextWay fill and StopFindWay
 * resets. Pickup and skill approach reuse the same pathing by building a new AutoTarget and
 * calling BeginFindWay or SetAutoMoveEndPos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;
using Scene;
using GameSpace;
using CommonEnum;

namespace RoleAutoAction
{
    /// <summary>
    /// 主角自动寻路
    /// 自动战斗
    /// 自动拾取
    /// </summary>
    public class AutoRealize
    {
        /// <summary>
        /// Callers reach the shared object through SingleInstance&lt;AutoRealize&gt;, so the route,
        /// target and timer fields below are shared by every user of this property.
        /// </summary>
        public static AutoRealize instance { get { return SingleInstance.SingleInstance<AutoRealize>.instance; } }
        //工作
        private bool m_bWork = false;
        //寻路路游
        private NavMeshPath m_navPath;
        //主角控制器
        private MainCharacterController m_mainRole;

        //自动移动
        private bool m_bAutoMove = false;
        //自动战斗
        private bool m_bAutoFight = false;

        //攻击对象
        private AutoTarget m_autoTarget;

        //终点
        private Vector3 m_endPos;
        //当前位置
        private Vector3 m_currentPos;

        //下一位置
        private int m_nextPos;

        /// <summary>
        /// True while the route crosses maps through portals; set by SerchMap and FindNextWay,
        /// cleared by StopFindWay or when the last hop lands on the target map, and exposed as
        /// FindMapState.
        /// </summary>
        private bool m_findMap = false;

        /// <summary>
        /// Search radius handed to MonsterManager.GetNear when auto-fight picks a monster;
        /// BeginAutoFight overwrites it, with 15 as its default argument.
        /// </summary>
        private float m_tourRange = 10.0f;

        //自动战斗时间
        private float skilltime = 1.0f;

        //自动拾取时间
        private float pickuptime = 10.0f;

        //自动使用药剂时间
        private float fAutousegoodstime = 1.0f;

        //自动装备时间
        private float fAutoequipItemtime = 5.0f;
        public ShoesUse_Type m_useType;
        public int m_useId = 0;

        //技能释放自动搜路
        private bool bSkillAuto = false;
        /// <summary>
        /// Skill range set by AutoAttackBySkill; AutoMoveCheak raises Auto_Attack once the
        /// character is within cm_Distance - 1.5 of the target, e.g. a range of 6 triggers at 4.5
        /// units.
        /// </summary>
        private int cm_Distance = 0;

        /// <summary>
        /// Slot cursor for AutoUseSkill, kept within 0..9 between calls so each search starts from
        /// a different slot.
        /// </summary>
        private int UseSkillIndex = 0;
        private Skill autoskill;

        //自动捡物
        private bool bAutoPickup = false;

        //自动使用药剂
        private bool bAutoUseGoods = false;

        /// <summary>
        /// Pet types checked before casting a type-4 skill: if a pet of either type exists, the
        /// skill is skipped.
        /// </summary>
        private int petType1 = 1;
        private int petType2 = 2;

        /// <summary>
        /// Set from the PosionControl scene event; while true, AutoUseDrug returns at once and no
        /// potion is drunk.
        /// </summary>
        private bool m_bCloseControl = false;

        /// <summary>
        /// Stop flag for the recursive SerchMapNode: SerchMap clears it before a search, and once a
        /// portal into the target map is found it makes every level of the recursion break out, so
        /// the first chain found is the one kept.
        /// </summary>
        private bool bFindWay = false;

        //地图node
        Dictionary<int, Vector3> SelectWay = new Dictionary<int, Vector3>();

        /// <summary>
        /// The controller may not exist yet at construction; FixedUpdate and SetAutoMoveEndPos
        /// fetch it again later if this lookup fails.
        /// </summary>
        public AutoRealize()
        {
            if (MainCharacter.GetInstance() != null && MainCharacter.instance.m_control != null)
            {
                m_mainRole = MainCharacter.instance.m_control;
            }

            // One NavMeshPath is reused for every route: CalculatePath refills it in place and
            // ClearCorners empties it.
            m_navPath = new NavMeshPath();

            // Connects the PosionControl scene event to StopControl, which gates automatic potion
            // use.
            SceneEventManager.instance.AddEvent<bool>(SceneEventEnum.PosionControl, StopControl);
        }

        void StopControl(bool b)
        {
            m_bCloseControl = b;
        }

        /// <summary>
        /// The order matters: AutoMoveCheak runs first so an arrived route is stopped before
        /// UpdateAutoMove steps it again, Autoattack re-plans the skill approach, and AutoFight
        /// last may start a new pickup route or cast.
        /// </summary>
        public void FixedUpdate()
        {
            if (!m_bWork)
                return;

            // Lazy lookup for the case where the character was created after this object.
            if (m_mainRole == null && MainCharacter.instance.m_control != null)
            {
                m_mainRole = MainCharacter.instance.m_control;
            }

            //寻路结束检查
            AutoMoveCheak();

            //寻路 
            UpdateAutoMove();

            //自动攻击
            Autoattack();

            //自动战斗
            AutoFight();

            // The potion timer counts fixed-time seconds; with a reset to 1.0 and a fixed step of
            // 0.02 s, AutoUseDrug runs every 50 ticks.
            fAutousegoodstime -= Time.fixedDeltaTime;

            if (fAutousegoodstime <= 0.0f)
            {
                fAutousegoodstime = 1.0f;
                //使用药水
                AutoUseDrug();
                // Clearing the flag after the call lets the next timed AutoUseDrug check both HP
                // and MP thresholds again.
                bAutoUseGoods = false;
            }
        }

        /// <summary>
        /// 工作 
        /// </summary>
        public bool Work
        {
            // Write-only switch; setting it false makes FixedUpdate return early but leaves any
            // route, target and flags as they are.
            set { m_bWork = value; }
        }

        public bool AutoMoveState
        {
            get { return m_bAutoMove; }
        }

        public bool AutoFightState
        {
            get { return m_bAutoFight; }
        }

        public bool FindMapState
        {
            get { return m_findMap; }
        }

        /// <summary>
        /// Returns the live path object, which ClearCorners and CalculatePath rewrite in place, so
        /// readers see its corners change whenever a new route is planned.
        /// </summary>
        public NavMeshPath NavPath
        {
            get { return m_navPath; }
        }

        public AutoTarget Target
        {
            get { return m_autoTarget; }
        }

        /// <summary>
        /// 开始寻路
        /// </summary>
        public void BeginFindWay(AutoTarget target)
        {
            // A null target is ignored and any route already running continues.
            if (target == null)
            {
                return;
            }

            // Stored before the map comparison because SerchMap, AutoMoveCheak and FindNextWay all
            // read m_autoTarget.
            m_autoTarget = target;
            //缓冲路径清空
            m_navPath.ClearCorners();

            // targetUUID is compared with the current map id: when it names another map, the old
            // portal chain is dropped and a new one searched; on the same map the character paths
            // straight to targetPos.
            if (!target.targetUUID.Equals(SingleInstance<GameGlobalData>.instance.mapData.m_mapID))
            {  //开始寻找地图
                SelectWay.Clear();
                SerchMap();
            }
            else
            {
                SetAutoMoveEndPos(target.targetPos);
            }
        }

        public void BeginAutoFight(bool bAuto, float ftourRang = 15.0f)
        {
            // Auto-pickup is switched together with auto-fight, so pickup only runs during an
            // auto-fight session.
            m_bAutoFight = bAuto;
            bAutoPickup = bAuto;
            m_tourRange = ftourRang;

            //开始自动战斗,关闭自动寻路
            if (bAuto && m_bAutoMove)
            {
                // Turning auto-fight on during a route cancels the route and halts the character
                // before the fight loop starts.
                StopFindWay();
                m_mainRole.Stop();
            }

            // Turning auto-fight off halts the character and forgets the drop being pursued, so a
            // later session chooses a fresh one; both Stop calls need m_mainRole to have been
            // found already.
            if (!bAuto)
            {
                m_mainRole.Stop();
                m_CurrentDropTarget = null;
            }

            // Keeps the auto-fight button in step with the new state.
            RightButton.SetAutoFightButtonState(bAuto);
        }

        /// <summary>
        /// 停止寻路
        /// </summary>
        public void StopFindWay()
        {
            // Resets every piece of route state (indicator, move and portal flags, portal chain,
            // path corners, waypoint and skill approach); it runs on arrival as well as on failure
            // or cancellation.
            SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.FindWayShow, false);
            m_bAutoMove = false;
            m_findMap = false;
            SelectWay.Clear();
            m_navPath.ClearCorners();
            m_currentPos = Vector3.zero;
            bSkillAuto = false;

            // The task route is told about the break-off only while TaskAutoRoute is enabled.
            if (SingleInstance<TaskAutoRoute>.instance.enabled)
            {
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TaskFindWayBreakOff);
            }
        }

        /// <summary>
        /// 计算下一个寻路
        /// </summary>
        public void FindNextWay()
        {
            // Advances the portal chain, with SelectWay keyed by destination map and valued with
            // the portal's position in the map before it. Trace for M0 → M1 → M2: the chain is
            // {M1: portal in M0, M2: portal in M1}; on arrival in M1 there are two entries, so M1
            // is removed and the route goes to the portal in M1; on arrival in M2 there is one
            // entry and the target map matches, so the last branch paths to targetPos. Any
            // remaining entries switch auto-move back on.
            if (SelectWay.Count > 0)
            {
                m_bAutoMove = true;
            }

            if (m_bAutoMove)
            {
                if (SelectWay.Count > 1)
                {
                    m_findMap = true;
                    List<KeyValuePair<int, Vector3>> list = new List<KeyValuePair<int, Vector3>>(SelectWay);
                    SelectWay.Remove(list[0].Key);
                    list.RemoveAt(0);
                    SetAutoMoveEndPos(list[0].Value);
                }
                else if (SelectWay.Count > 0 && !m_autoTarget.targetUUID.Equals(SingleInstance<GameGlobalData>.instance.mapData.m_mapID))
                {   //最后一个寻路
                    // One hop is left and the character is still not on the target map, so the
                    // route goes to that last portal.
                    List<KeyValuePair<int, Vector3>> list = new List<KeyValuePair<int, Vector3>>(SelectWay);
                    SetAutoMoveEndPos(list[0].Value);
                }
                else
                {//寻路结束
                    m_findMap = false;
                    SetAutoMoveEndPos(m_autoTarget.targetPos);
                }
            }
            else
            {
                // No route and no chain left: the route ends, and a pursued drop is marked over so
                // AutoFight picks another instead of retrying it.
                StopFindWay();
                //捡物失败
                if (bAutoPickup && m_CurrentDropTarget != null)
                {
                    m_CurrentDropTarget.PickOver = true;
                }
            }
        }

        /// <summary>
        /// Arms the skill approach: Autoattack re-plans a route to the selected character every
        /// tick until AutoMoveCheak finds it within range.
        /// </summary>
        public void AutoAttackBySkill(int dis)
        {
            bSkillAuto = true;
            cm_Distance = dis;
        }

        /// <summary>
        /// 设置寻路目标终点
        /// </summary>
        private bool SetAutoMoveEndPos(Vector3 v)
        {
            // The controller is fetched again on every call, so the path always starts from the
            // current character.
            if (MainCharacter.GetInstance() != null && MainCharacter.instance.m_control != null)
            {
                m_mainRole = MainCharacter.instance.m_control;
            }

            // Plans from the character's position to v over the low eight NavMesh area bits (mask
            // 255) and writes the corners into m_navPath; it returns false when no path exists.
            bool bret = NavMesh.CalculatePath(m_mainRole.transform.localPosition, v, 255, m_navPath);

            if (bret)
            {
                m_bAutoMove = true;
                m_endPos = v;
                // The route restarts at corner 0, which CalculatePath places at the start point,
                // so on the next tick UpdateAutoMove usually finds itself within 0.4 of it and
                // turns toward corner 1.
                m_nextPos = 0;
                NextPoint();

                // The route indicator is shown only for ordinary travel, not for skill approach or
                // pickup walks.
                if (!bSkillAuto && !bAutoPickup)
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.FindWayShow, true);
                }
                return true;
            }

            // When planning fails, a skill approach halts the character, a pursued drop is marked
            // over so pickup does not loop on it, and StopFindWay clears the rest.
            if (bSkillAuto)
            {
                m_mainRole.Stop();
            }

            //捡物失败
            if (bAutoPickup && m_CurrentDropTarget != null)
            {
                m_CurrentDropTarget.PickOver = true;
            }

            StopFindWay();
            return false;
        }

        /// <summary>
        /// 下一点位置
        /// </summary>
        private void NextPoint()
        {
            if (m_bAutoMove)
            {
                // Past the last corner the waypoint falls back to m_endPos, so the character keeps
                // heading at the destination until AutoMoveCheak ends the route.
                if (m_navPath.corners.Length > m_nextPos)
                {
                    m_currentPos = m_navPath.corners[m_nextPos];
                }
                else
                {
                    m_currentPos = m_endPos;
                }
            }
        }

        /// <summary>
        /// 自动移动
        /// </summary>
        private void UpdateAutoMove()
        {
            // MoveTo takes a direction rather than a position, so the character keeps its last
            // heading between waypoints and is only turned when within 0.4 of the current one. For
            // corners [S, C1, C2]: reaching S moves the index to C1 and sets the direction toward
            // C1. If the state machine forbids moving, the index does not advance and the check
            // repeats on the next tick.
            if (m_bAutoMove)
            {
                //距离小于0.4寻找下一点
                float fdistence = Vector3.Distance(m_mainRole.transform.localPosition, m_currentPos);
                if (fdistence < 0.4f && m_mainRole.m_fsmMachine.GetState().IsCanMove())
                {
                    m_nextPos += 1;
                    NextPoint();

                    Vector3 currentDir = m_currentPos - m_mainRole.transform.localPosition;
                    currentDir.Normalize();
                    Vector3 dir = currentDir;
                    m_mainRole.MoveTo(dir);
                }
            }
        }

        /// <summary>
        /// 寻路结束检查
        /// </summary>
        private void AutoMoveCheak()
        {
            // The arrival radius is 0.5 for pickup walks, so the character stands nearly on the
            // drop, and 1.5 for ordinary travel.
            if (m_bAutoMove)
            {
                float fdistence = 0.0f;

                if (bAutoPickup)
                {
                    fdistence = 0.5f;
                }
                else
                {
                    fdistence = 1.5f;
                }

                //计算距离
                Vector3 currentp = m_mainRole.transform.localPosition;
                // Arrival is measured on x and z only, so height does not block it: at (0,2,0)
                // against a target at (1,0,0) the planar distance is 1.0, within 1.5, although the
                // 3D distance is about 2.24.
                Vector2 newv0 = new Vector2(currentp.x, m_mainRole.transform.localPosition.z);
                Vector2 newv1 = new Vector2(m_autoTarget.targetPos.x, m_autoTarget.targetPos.z);

                //技能释放判断
                if (bSkillAuto
                    && Vector3.Distance(m_mainRole.transform.localPosition, m_autoTarget.targetPos) <= cm_Distance - 1.5f
                    && m_autoTarget.targetUUID.Equals(SingleInstance<GameGlobalData>.instance.mapData.m_mapID))
                {
                    // The skill check uses full 3D distance and fires only on the target map; it
                    // clears just the approach flag, so Autoattack stops re-planning while the
                    // route state is left to the rest of this check and FixedUpdate.
                    GameEventManager.instance.OnEvent(GameEventEnum.Auto_Attack);
                    bSkillAuto = false;
                }
                else if (Vector2.Distance(newv0, newv1) <= fdistence && m_autoTarget.targetUUID.Equals(SingleInstance<GameGlobalData>.instance.mapData.m_mapID))
                {
                    // Arrival on the target map finishes a task route, completes a pursued drop,
                    // then stops the route and halts the character.
                    if (SingleInstance<TaskAutoRoute>.instance.enabled)
                    {
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TaskFindWayFinish);
                    }

                    //捡物完成
                    if (bAutoPickup && m_CurrentDropTarget != null)
                    {
                        m_CurrentDropTarget.PickOver = true;
                    }

                    //寻路结束
                    StopFindWay();
                    m_mainRole.Stop();
                }
            }
        }

        /// <summary>
        /// 超找地图
        /// </summary>
        void SerchMap()
        {
            //查找传送点
            if (m_autoTarget.targetUUID.Equals(SingleInstance<GameGlobalData>.instance.mapData.m_mapID))
            {
                SetAutoMoveEndPos(m_autoTarget.targetPos);
            }
            else
            {
                // The stop flag must be cleared before a new search, or SerchMapNode would break
                // out on its first portal.
                bFindWay = false;
                m_findMap = true;
                // The search starts from the current map's portal config, with the current map
                // marked visited so no chain loops back to it.
                List<PortalInfo> protals = new List<PortalInfo>(SingleInstance<GameGlobalData>.instance.mapData.m_mapData.Get<PortalXmlConfig>().m_data.Values);
                List<int> havefind = new List<int>();
                Dictionary<int, Vector3> findlist = new Dictionary<int, Vector3>();
                havefind.Add(SingleInstance<GameGlobalData>.instance.mapData.m_mapID);

                // SerchMapNode writes its result into SelectWay as a side effect; the chain passed
                // in starts empty.
                SerchMapNode(protals, havefind, findlist);

                havefind = null;

                if (SelectWay.Count > 0)
                {
                    List<KeyValuePair<int, Vector3>> list = new List<KeyValuePair<int, Vector3>>(SelectWay);
                    // The first leg walks to the portal in the current map; FindNextWay handles
                    // the later legs.
                    SetAutoMoveEndPos(list[0].Value);
                }
                else
                {
                    // No portal chain reaches the target map, so a localized message is shown and
                    // the route is ended.
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950035));

                    StopFindWay();
                }
            }
        }

        /// <summary>
        /// 查找节点
        /// </summary>
        /// <param name="protal">可选择的传送门</param>
        /// <param name="havefind">查找过的传送门</param>
        void SerchMapNode(List<PortalInfo> protal, List<int> havefind, Dictionary<int, Vector3> findlist)
        {
            //计算第一组节点
            foreach (var item in protal)
            {
                // Depth-first search over portals: each portal's destination map is looked up,
                // visited maps are skipped, a hit on the target map copies the chain into
                // SelectWay, and otherwise the destination map's own portal config is loaded and
                // searched with the extended chain. The first chain found wins, which need not be
                // the one with the fewest hops.
                if (bFindWay)
                {
                    break;
                }

                // Portals without a TransdoorsDef entry are skipped.
                TransdoorsDef def = SingleInstance<TransdoorsDefManager>.instance.GetDataByID(item.id);
                if (def != null)
                {
                    // Each portal works on its own copy of the chain, so sibling branches do not
                    // see each other's entries.
                    Dictionary<int, Vector3> addlist = new Dictionary<int, Vector3>(findlist);
                    int mapid = def.m_desMapId;
                    // Skipping visited maps prevents the recursion from cycling between maps whose
                    // portals lead to each other.
                    if (havefind.Contains(mapid))
                    {
                        continue;
                    }

                    //如果是要找的地图  则查找结束
                    if (mapid == m_autoTarget.targetUUID)
                    {
                        // The final entry maps the target map id to the portal position in the map
                        // being searched, e.g. {M1: p0, M2: p1} for M0 → M1 → M2.
                        addlist.Add(mapid, item.position);

                        SelectWay = new Dictionary<int, Vector3>(addlist);

                        bFindWay = true;
                        break;
                    }
                    //添加已查找地图
                    List<int> newFind = new List<int>(havefind.ToArray());
                    // newFind is a copy, so maps visited down this branch stay out of the visited
                    // lists of sibling branches.
                    foreach (var item2 in protal)
                    {
                        newFind.Add(def.m_desMapId);
                    }
                    Dictionary<int, Vector3> newaddlist = new Dictionary<int, Vector3>(findlist);
                    // The chain for the deeper search is extended with this hop.
                    newaddlist.Add(mapid, item.position);

                    //继续查找
                    XmlConfigMap mapxml = new XmlConfigMap();
                    // The destination map's portals are read from its XML config; maps with no
                    // config or no portals are dead ends and add nothing.
                    mapxml.LoadFile("Xml/" + mapid.ToString());
                    if (mapxml.Get<PortalXmlConfig>() != null && mapxml.Get<PortalXmlConfig>().m_data != null && mapxml.Get<PortalXmlConfig>().m_data.Values.Count > 0)
                    {
                        SerchMapNode(new List<PortalInfo>(mapxml.Get<PortalXmlConfig>().m_data.Values), newFind, newaddlist);
                    }

                    newFind = null;
                    newaddlist = null;
                }
            }
            havefind = null;
            findlist = null;
        }

        /// <summary>
        /// 自动攻击
        /// </summary>
        private void Autoattack()
        {
            // While the skill approach is armed, the path is re-planned every tick toward the
            // selected character's current world position, so the route follows a moving target;
            // with nothing selected the approach is dropped.
            if (bSkillAuto)
            {
                m_navPath.ClearCorners();
                if (SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null)
                {//原来的攻击目标
                    m_autoTarget = new AutoTarget(SingleInstance<GameGlobalData>.instance.mapData.m_mapID, SingleInstance<GameGlobalData>.instance.m_seleteChatacter.transform.position);

                    SetAutoMoveEndPos(m_autoTarget.targetPos);
                }
                else
                { //自动攻击失败
                    bSkillAuto = false;
                }
            }
        }

        /// <summary>
        /// 自动战斗
        /// </summary>
        private void AutoFight()
        {
            // Auto-fight does nothing while the character is dead.
            if (m_bAutoFight && !m_mainRole.m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE))
            {
                //如果主角处于不可移动不可释放技能状态退出

                if (m_mainRole.m_fsmMachine.GetNextState() != null
                    && !m_mainRole.m_fsmMachine.GetNextState().KindOf(CharacterStateType.DEAD_STATE)
                    || SingleInstance<Helpers>.instance.m_isJoykeyPress)
                {
                    return;
                }

                //自动装备 出售 分解 5秒检查一次
                if (fAutoequipItemtime > 0.0f)
                {
                    fAutoequipItemtime -= Time.fixedDeltaTime;
                }
                else
                {
                    AutoSendGoods();

                    fAutoequipItemtime = 5.0f;
                }

                //自动拾取
                if (bAutoPickup && m_mainRole.m_fsmMachine.GetState().IsCanMove())
                {
                    if (m_CurrentDropTarget != null && !m_CurrentDropTarget.IsSend && !m_CurrentDropTarget.PickOver)
                    {
                        // If the route has ended while the drop is still pending, a new route to
                        // it is issued.
                        if (!m_bAutoMove)
                        {
                            m_autoTarget = new AutoTarget(SingleInstance<GameGlobalData>.instance.mapData.m_mapID, m_CurrentDropTarget.Pos);

                            BeginFindWay(m_autoTarget);
                        }
                        return;
                    }
                    else
                    {
                        //查找可以拾取的物品
                        CheckDropItems();
                        if (targetsPos.Count > 0)
                        {
                            if (m_CurrentDropTarget == null || m_CurrentDropTarget.IsSend || m_CurrentDropTarget.PickOver)
                            {
                                // Pop returns the last candidate pushed, the final qualifying drop
                                // in the manager's dictionary order.
                                m_CurrentDropTarget = targetsPos.Pop();

                                m_autoTarget = new AutoTarget(SingleInstance<GameGlobalData>.instance.mapData.m_mapID, m_CurrentDropTarget.Pos);

                                BeginFindWay(m_autoTarget);
                                return;
                            }
                        }
                    }
                }

                //查找目标
                if (SingleInstance<GameGlobalData>.instance.m_seleteChatacter == null
                    || SingleInstance<GameGlobalData>.instance.m_seleteChatacter.Info.m_HP <= 0)
                {
                    if (SingleInstance<TaskAutoProcess>.instance.enabledTask
                        && SingleInstance<TaskAutoProcess>.instance.taskTarget != null)
                    {
                        SingleInstance<GameGlobalData>.instance.m_seleteChatacter = SingleInstance<MonsterManager>.instance.GetNear(m_mainRole.transform.localPosition, m_tourRange, SingleInstance<TaskAutoProcess>.instance.taskTarget);
                    }
                    else
                    {
                        SingleInstance<GameGlobalData>.instance.m_seleteChatacter = SingleInstance<MonsterManager>.instance.GetNear(m_mainRole.transform.localPosition, m_tourRange);
                    }

                    if (SingleInstance<GameGlobalData>.instance.m_seleteChatacter == null)
                    {
                        // With no monster in range, nothing is cast this tick and the search
                        // repeats on the next one.
                        return;
                    }
                    // Announces the new selection to other scene listeners.
                    SceneEventManager.instance.OnEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, SingleInstance<GameGlobalData>.instance.m_seleteChatacter);
                }

                // skilltime holds the cast time set by the last skill; no new skill is tried until
                // it runs out.
                if (skilltime > 0.0f)
                {
                    skilltime -= Time.fixedDeltaTime;
                    return;
                }

                //自动使用技能
                AutoUseSkill();
            }
        }

        /// <summary>
        /// 自动使用技能
        /// </summary>
        private void AutoUseSkill()
        {
            //查找可用技能
            for (int i = 0; i < 10; i++)
            {
                // The index is written back each try, so offsets accumulate: starting from 3, the
                // ten tries are slots 3, 4, 6, 9, 3, 8, 4, 1, 9 and 8.
                UseSkillIndex = (UseSkillIndex + i) % 10;
                autoskill = SingleInstance<GameGlobalData>.instance.playerData.m_skill.GetSlotSkill(UseSkillIndex);
                // A slot qualifies when it holds a skill whose MP cost is at most the current MP
                // and whose cooldown is exactly zero.
                if (autoskill != null && autoskill.GetInfo().m_mp <= m_mainRole.Info.m_MP)
                {
                    if (autoskill.GetCD().Equals(0.0f))
                    {
                        //自动施放光环技能
                        if (autoskill.GetInfo().m_type == 2)
                        {
                            //获取自动判定条件的buffid
                            int buffid = autoskill.GetInfo().m_autoJudge;
                            // A type-2 skill is cast only when the buff named by its m_autoJudge
                            // is absent, so an active buff is not recast.
                            if (!SingleInstance<MainCharacterBuffs>.instance.HaveBuff(buffid))
                            {
                                m_mainRole.Skill(autoskill, UseSkillIndex);

                                // Cast time = m_animatingCD × m_attackSpeedPer × 0.001, e.g. 800 ×
                                // 1.0 × 0.001 = 0.8 s of fixed time before the next cast.
                                skilltime = autoskill.GetInfo().m_animatingCD * SingleInstance<GameGlobalData>.instance.playerData.m_info.m_attackSpeedPer * 0.001f;
                                break;
                            }
                        }//4为宠物技能
                        else if (autoskill.GetInfo().m_type == 4)
                        {   //判断是否有宠物 同类型已经有宠物就不放宠物光环技能
                            // A type-4 skill is cast only when neither pet type 1 nor pet type 2
                            // is present.
                            if (!SingleInstance<PetManager>.instance.HavePet(petType1) && !SingleInstance<PetManager>.instance.HavePet(petType2))
                            {
                                m_mainRole.Skill(autoskill, UseSkillIndex);
                                //这里计算技能吟唱时间 类比 CoolDown倒计时计算
                                skilltime = autoskill.GetInfo().m_animatingCD * SingleInstance<GameGlobalData>.instance.playerData.m_info.m_attackSpeedPer * 0.001f;
                                break;
                            }
                        }//施放主动技能
                        else
                        {
                            //这里计算技能吟唱时间 类比 CoolDown倒计时计算
                            skilltime = autoskill.GetInfo().m_animatingCD * SingleInstance<GameGlobalData>.instance.playerData.m_info.m_attackSpeedPer * 0.001f;

                            m_mainRole.Skill(autoskill, UseSkillIndex);
                            break;
                        }
                    }
                }
            }

            // After the search the cursor moves on by one and wraps from 9 to 0.
            if (UseSkillIndex < 9)
            {
                UseSkillIndex++;
            }
            else
            {
                UseSkillIndex = 0;
            }
        }

        /// <summary>
        /// 自动使用药剂
        /// </summary>
        private void AutoUseDrug()
        {
            // While the PosionControl event has closed control, no potion is used.
            if (m_bCloseControl)
            {
                return;
            }


            if (bAutoUseGoods == false)
            {
                // The settings hold percentages: HpLine 30 gives 0.3, so with maxHP 1000 a potion
                // is wanted below 300 HP.
                float fHp = SingleInstance<GameGlobalData>.instance.settingData.HpLine / 100.0f;
                float fMp = SingleInstance<GameGlobalData>.instance.settingData.MpLine / 100.0f;

                if (m_mainRole.Info.m_HP < m_mainRole.Info.m_maxHP * fHp
                    && !m_mainRole.m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE))
                {
                    Item hpitem = null;
                    int itemid = SingleInstance<GameGlobalData>.instance.settingData.DrinkHpId;

                    //使用设置的物品
                    hpitem = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageItemByConID(itemid);
                    if (hpitem != null)
                    {//检查buff
                        // The configured potion is drunk only if the buff in its m_param1 is not
                        // already active, so effects do not stack.
                        if (!SingleInstance<MainCharacterBuffs>.instance.HaveBuff(hpitem.info.m_param1))
                        {
                            bAutoUseGoods = true;
                            UseGoods(hpitem);

                        }
                    }
                    //没有设置的药 查找一个药来使用
                    if (hpitem == null)
                    {
                        List<Item> itempackage = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.DRUG_ITEM);
                        List<Item> bestdrug = itempackage.FindAll(x => x.Autodrink == 1);

                        List<Item> sortlist = new List<Item>();
                        foreach (var item in bestdrug)
                        {
                            //重复添加
                            if (sortlist.Exists(x => x.ItemID == item.ItemID))
                                continue;

                            // Drugs above the player's level are left out.
                            if (SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level >= item.EquipLevel)
                                sortlist.Add(item);
                        }

                        sortlist.Sort(Helpers.Compare);

                        if (sortlist.Count != 0)
                        {
                            SingleInstance<GameGlobalData>.instance.settingData.DrinkHpId = sortlist[0].ItemID;
                            hpitem = sortlist[0];

                            //直接设置快捷栏
                            c2gs_quick_item_change quick = new c2gs_quick_item_change();
                            quick.index = 1;
                            quick.value = hpitem.ItemID;

                            SingleInstance<MapServer>.instance.Send(quick, GameCode.cmd_c2gs_quick_item_change);
                        }
                    }
                }

                // The MP branch mirrors the HP one, with MpLine, DrinkMpId, Autodrink 3 and quick
                // slot 3.
                if (m_mainRole.Info.m_MP < m_mainRole.Info.m_maxMP * fMp
                    && !m_mainRole.m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE))
                {
                    Item mpitem = null;
                    int itemid = SingleInstance<GameGlobalData>.instance.settingData.DrinkMpId;

                    //使用设置的物品
                    mpitem = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageItemByConID(itemid);
                    if (mpitem != null)
                    {//检查buff
                        if (!SingleInstance<MainCharacterBuffs>.instance.HaveBuff(mpitem.info.m_param1))
                        {
                            bAutoUseGoods = true;
                            UseGoods(mpitem);

                        }
                    }
                    //没有设置的药 查找一个药来使用
                    if (mpitem == null)
                    {
                        List<Item> itempackage = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.DRUG_ITEM);
                        List<Item> bestdrug = itempackage.FindAll(x => x.Autodrink == 3);
                        List<Item> sortlist = new List<Item>();
                        foreach (var item in bestdrug)
                        {
                            //重复添加
                            if (sortlist.Exists(x => x.ItemID == item.ItemID))
                                continue;
                            if (SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level >= item.EquipLevel)
                                sortlist.Add(item);
                        }

                        sortlist.Sort(Helpers.Compare);

                        if (sortlist.Count != 0)
                        {
                            SingleInstance<GameGlobalData>.instance.settingData.DrinkMpId = sortlist[0].ItemID;
                            mpitem = sortlist[0];
                            //直接设置快捷栏
                            c2gs_quick_item_change quick = new c2gs_quick_item_change();
                            quick.index = 3;
                            quick.value = mpitem.ItemID;

                            SingleInstance<MapServer>.instance.Send(quick, GameCode.cmd_c2gs_quick_item_change);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 拾取物检查
        /// </summary>
        private Stack<DropItems.DropItem> targetsPos = new Stack<DropItems.DropItem>();

        /// <summary>
        /// The drop being walked to; it counts as finished once IsSend or PickOver is set, and this
        /// class sets PickOver on arrival or when no path can be found.
        /// </summary>
        DropItems.DropItem m_CurrentDropTarget;
        /// <summary>
        /// 拾取物检查
        /// </summary>
        private void CheckDropItems()
        {
            //背包已满的时候不再允许拾取物品
            if (Helpers.BagIsFull(1, false))
            {
                return;
            }

            targetsPos.Clear();

            // With no drops on the ground the method returns with the stack empty.
            if (SingleInstance<DropItemManager>.instance.Dic.Count > 0)
            {
                int dicLen = SingleInstance<DropItemManager>.instance.Dic.Count;
                if (dicLen == targetsPos.Count) return;
            }
            else
            {
                return;
            }

            if (SingleInstance<DropItemManager>.instance.Dic.Count > 0)
            {
                foreach (var item in SingleInstance<DropItemManager>.instance.Dic)
                {
                    //距离主角10以内 不小于0.8  且未拾取 不是已经拾取完成的情况下

                    if (targetsPos.Contains(item.Value)) continue;

                    // Candidates are between 0.8 and 10 units away (3D distance), pickable, not
                    // yet sent and not already picked over.
                    if (Vector3.Distance(m_mainRole.transform.localPosition,
                        item.Value.Pos) > 10 ||
                        Vector3.Distance(m_mainRole.transform.localPosition,
                        item.Value.Pos) < 0.8f ||
                        !item.Value.CanPick ||
                        item.Value.IsSend ||
                        item.Value.PickOver) continue;

                    // Each item type is pushed only when its pickup toggle in LocallySaveFile is
                    // on; equipment is further split by quality 1 to 5, and other qualities are
                    // never picked.
                    switch (item.Value.itemDef.m_type)
                    {
                        case 5: //药品
                            if (SingleInstance<LocallySaveFile>.instance.DrugPickup)
                            {
                                targetsPos.Push(item.Value);
                            }
                            continue;
                        case 4: //道具
                            if (SingleInstance<LocallySaveFile>.instance.PropPickup)
                            {
                                targetsPos.Push(item.Value);
                            }
                            continue;
                        case 8: //金钱
                            if (SingleInstance<LocallySaveFile>.instance.MoneyPickup)
                            {
                                targetsPos.Push(item.Value);
                            }
                            continue;
                        case 3: //装备
                            switch (item.Value.itemDef.m_quality)
                            {
                                case 1:
                                    if (SingleInstance<LocallySaveFile>.instance.EquWhitePickup)
                                    {
                                        targetsPos.Push(item.Value);
                                    }
                                    break;
                                case 2:
                                    if (SingleInstance<LocallySaveFile>.instance.EquGreenPickup)
                                    {
                                        targetsPos.Push(item.Value);
                                    }
                                    break;
                                case 3:
                                    if (SingleInstance<LocallySaveFile>.instance.EquBluePickup)
                                    {
                                        targetsPos.Push(item.Value);
                                    }
                                    break;
                                case 4:
                                    if (SingleInstance<LocallySaveFile>.instance.EquPurplePickup)
                                    {
                                        targetsPos.Push(item.Value);
                                    }
                                    break;
                                case 5:
                                    if (SingleInstance<LocallySaveFile>.instance.EquGoldPickup)
                                    {
                                        targetsPos.Push(item.Value);
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // The continue after the equipment switch keeps equipment from
                            // reaching the OtherPickup fallback.
                            continue;
                    }

                    //剩下所有物品
                    if (SingleInstance<LocallySaveFile>.instance.OtherPickup)
                    {
                        // Any type not matched above is picked only with OtherPickup enabled.
                        targetsPos.Push(item.Value);
                    }
                }
            }
        }

        /// <summary>
        /// 自动拾取
        /// </summary>
        private void AutoPickUp()
        {
            //查找可以拾取的物品
            CheckDropItems();

            // Performs the same selection step that AutoFight runs inline: rebuild the candidates
            // and start a route to a new drop only when none is being pursued.
            if (targetsPos.Count > 0)
            {
                //没在拾取或者拾取完成的 选择新目标
                if (m_CurrentDropTarget == null
                    || m_CurrentDropTarget.IsSend
                    || m_CurrentDropTarget.PickOver)
                {
                    m_CurrentDropTarget = targetsPos.Pop();

                    m_autoTarget = new AutoTarget(SingleInstance<GameGlobalData>.instance.mapData.m_mapID, m_CurrentDropTarget.Pos);

                    BeginFindWay(m_autoTarget);
                }
            }
        }

        private void UseGoods(Item item)
        {
            if (item == null)
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage,
                    string.Format(SingleInstance<Helpers>.instance.GetLanguageString(950157), item.Name));
                return;
            }

            // The request names the item's bag slot and a count of one, not its item id.
            c2gs_use_item use = new c2gs_use_item();
            use.index = (item.PackagePos);
            use.num = 1;
            SingleInstance<MapServer>.instance.Send(use, GameCode.cmd_c2gs_use_item);
        }

        /// <summary>
        /// 自动出售
        /// </summary>
        private void AutoSendGoods()
        {
            // Upkeep runs only when selling or decomposing is enabled and the bag holds at least
            // one equipment item.
            if (SingleInstance<LocallySaveFile>.instance.bSell || SingleInstance<LocallySaveFile>.instance.bDecompose)
            {
                List<Item> itemSellList = new List<Item>();
                if (SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM).Count <= 0)
                {
                    return;
                }

                if (SingleInstance<LocallySaveFile>.instance.bDecompose)
                {
                    for (int Vi = 0; Vi < SingleInstance<LocallySaveFile>.instance.m_DecoList.Count; Vi++)
                    {
                        itemSellList.Clear();
                        // The stored quality values are offset by one: an entry of 0 selects
                        // Item_Quality 1. Honor items are left out, and one decompose request is
                        // sent per quality with every matching bag slot.
                        List<Item> itemList = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageQualityItem((Item_Quality)(SingleInstance<LocallySaveFile>.instance.m_DecoList[Vi] + 1));
                        itemList.ForEach(x => { if (x.GetItemType != ITEM_TYPE.HONOR_ITEM) { itemSellList.Add(x); } });
                        if (itemSellList.Count > 0)
                        {
                            c2gs_equip_decompose c = new c2gs_equip_decompose();
                            for (int i = 0; i < itemSellList.Count; i++)
                            {
                                c.index.Add(itemSellList[i].PackagePos);
                            }
                            SingleInstance<MapServer>.instance.Send(c, GameCode.cmd_c2gs_equip_decompose);
                        }
                        itemList = null;
                    }
                }
                if (SingleInstance<LocallySaveFile>.instance.bSell)
                {
                    for (int i = 0; i < SingleInstance<LocallySaveFile>.instance.m_SellList.Count; i++)
                    {
                        itemSellList.Clear();
                        List<Item> itemList = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageQualityItem((Item_Quality)(SingleInstance<LocallySaveFile>.instance.m_SellList[i] + 1));
                        itemList.ForEach(x =>
                        {
                            // Only items whose StrongLevel parses below 1, with no stone entry
                            // holding a nonzero id, and that are not honor items are sold.
                            if (int.Parse(x.StrongLevel) < 1)
                            {
                                Stone_Item_Info info = x.GetStone_Item_Info.Find(y => y.strone_data_id != 0);
                                if (info.strone_data_id == 0 && x.GetItemType != ITEM_TYPE.HONOR_ITEM)
                                {
                                    itemSellList.Add(x);
                                }
                            }
                        });
                        if (itemSellList.Count > 0)
                        {
                            // One sell request is sent per quality, listing each item's bag slot
                            // with its whole stack count.
                            c2gs_bag_sell_items c = new c2gs_bag_sell_items();
                            for (int j = 0; j < itemSellList.Count; j++)
                            {
                                sell_item_info info = new sell_item_info();
                                info.index = itemSellList[j].PackagePos;
                                info.num = itemSellList[j].number;
                                c.sell_infos.Add(info);
                            }
                            SingleInstance<MapServer>.instance.Send(c, GameCode.cmd_c2gs_bag_sell_items);
                        }
                        itemList = null;
                    }
                }
            }
        }
    }
}
