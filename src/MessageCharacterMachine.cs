/*
 * Plays server-driven characters by turning network commands into state changes on a per-character
 * state machine. Skill, Idle, Grow, OnHit and the death handlers request states directly, while
 * push moves and monster moves are appended to a timed action queue that Update steps through once
 * each next node's server time has passed. FixedUpdate then advances the machine each physics
 * tick. Death runs through timers: OnDead schedules OnAnimationDead after 2.1 seconds and, for
 * non-players, removal after 5 seconds, and m_bDead blocks most later commands until Alive clears
 * it. Several paths clear the globally selected character when it is this one and announce the
 * change.
 */
using UnityEngine;
using UnityCommon;
using ProtoNetWorkMessage;
using System.Collections.Generic;
using Scene;


public class MessageCharacterMachine :FSMMachine<MessageCharacterController, CharacterState<CharacterStateType, MessageCharacterController>>
{
    public MessageCharacterMachine()
    {
        NextState(new OtherIdleState());
    }
    /// <summary>
    /// Text events go to the current state only, not to a pending one.
    /// </summary>
    public void OnEvent(MessageCharacterController controll, string data)
    {
        m_curState.OnEvent(controll, data);
    }
};


/// <summary>
/// Pairs a state with the server time after which Update may switch to it; the time only gates
/// nodes after the first, because Update enters the head node as soon as it finds no current
/// action.
/// </summary>
public class ActionNode
{
    public CharacterState<CharacterStateType, MessageCharacterController> m_state;
    public long m_time;
    public ActionNode(CharacterState<CharacterStateType, MessageCharacterController> state ,long time)
    {
        m_state = state;
        m_time = time;
    }
    public ActionNode()
    { 
    }
}

public class MessageCharacterController :CharacterBase
{
    /// <summary>
    /// m_actionQueue holds timed states in playback order; Skill, Grow, FightIdle and
    /// OnAnimationDead clear it so queued moves cannot override those states.
    /// </summary>
    public CharacterMovePath m_path;
    public System.Collections.Generic.LinkedList<ActionNode> m_actionQueue;
    /// <summary>
    /// Node whose state was last entered from the queue; null makes the next Update enter the head
    /// of the queue.
    /// </summary>
    public System.Collections.Generic.LinkedListNode<ActionNode> m_curAction;
    public MessageCharacterMachine m_machine;
    public CapsuleCollider m_collider;
    protected ActionNode m_workingNode;
    protected TimeCounter m_deadTime;
    /// <summary>
    /// Move state currently fed by monster Move/Stop calls; while set, Move extends it instead of
    /// queuing a new node and FightIdle is refused.
    /// </summary>
    protected OtherMoveState m_moveState;
    /// <summary>
    /// Timer from OnDead that calls OnAnimationDead; kept so a direct OnAnimationDead call can
    /// cancel it and avoid running twice.
    /// </summary>
    private TimeTask m_deadTimeTask;
    public bool m_bDead;
    public long m_lCasterID;
    ParticleSystemBase effect;

    private string PosioneffectName = "ds_zhongdu";

    public MessageCharacterController()
        : base()
	{
    }
    public virtual void Move(Vector3 startPos, Vector3 endPos, long startTime, long endTime)
    { 
    }
    public virtual void Stop(Vector3 startPos, Vector3 endPos, long startTime, long endTime)
    { 
    }
    /// <summary>
    /// Unknown skill ids and dead characters are ignored; the queue is cleared and m_moveState
    /// dropped so a later Move starts a fresh move node instead of extending one the skill
    /// interrupted.
    /// </summary>
    public virtual void Skill(gs2c_use_skill skill)
    { 
        if(m_bDead)
        {
            return ;
        }
		SkillDef def = SkillDefManager.instance.GetDataByID(skill.skillid);
		if(def == null)
		{
			return ;
		}
		m_actionQueue.Clear();
        m_machine.NextState(new OtherSkillState(def.m_animationID, skill.targetid, skill.skillid, skill.time));
        m_moveState = null;
    }
    public void Grow()
    {
        if (m_bDead)
        {
            return;
        }
        // m_bDead alone is not enough here: SwitchStateWhenStart can leave the dead state current,
        // so the state itself is also checked.
        if (m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE))
        {
            return ;
        }
        m_actionQueue.Clear();
        m_machine.NextState(new OtherGrowState());
        m_curAction = null;
    }
    public void Idle()
    {
		if (m_bDead)
		{
			return;
		}
		// A pending skill state wins over idle, so Idle does not replace a skill requested earlier
		// in the same step.
		if (m_machine.GetNextState() != null && m_machine.GetNextState().KindOf(CharacterStateType.SKILL_STATE))
		{
			return;
		}
		m_machine.NextState(new OtherIdleState());
        m_curAction = null;
    }
    public void FightIdle()
    {
        if (m_bDead)
        {
            return;
        }
        // Fight idle is refused while a move state is still being fed, so an active move is not
        // cut off.
        if (m_moveState != null)
        {
            return;
        }
        m_curAction = null;
        m_actionQueue.Clear();
        m_machine.NextState(new OtherFightIdleState());
    }
    public override void OnAnimationDead(long casterID)
    {
		// Cancelling the OnDead timer keeps this method from running a second time when it is
		// reached directly.
		if (m_deadTimeTask != null)
		{
			TimeTaskManager.instance.RemoveTask(m_deadTimeTask);
			m_deadTimeTask = null;
		}
		m_actionQueue.Clear();
        m_curAction = null;
        m_bDead = true;
        // The dead state is entered only once, so a repeated death keeps the current dead
        // animation.
        if (!m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE))
        {
            m_machine.NextState(new OtherDeadState(true) { m_casterID = casterID });
        }
    }
    public override void Teleport(Vector3 pos)
    {
        // Idle runs before the position change so no queued or current move drags the character
        // away from the new spot; the logical and scene positions are both set.
        Idle();
        m_info.m_pos = pos;
        transform.position = pos;
    }
    public override void OnHit(long casterID)
    {
        if (m_bDead)
		{
			return ;
		}
		// Hit reactions are suppressed while a skill is current or pending, so skills are never
		// interrupted by hits.
		if (m_machine.GetState().KindOf(CharacterStateType.SKILL_STATE))
		{
			return;
		}
		if (m_machine.GetNextState() != null && m_machine.GetNextState().KindOf(CharacterStateType.SKILL_STATE))
		{
			return;
		}
		m_machine.NextState(new OtherHitState(casterID));
	}
    public override void OnShowHitEffect(SkillDef sd)
    {
        if (sd == null)
        {
            return ;
        }
        if (sd.m_recipientRes == string.Empty)
        {
            return ;
        }
        ParticleSystemBase psb = EffectManager.instance.Play<ParticleSystemBase>(sd.m_recipientRes, 1.0f);
        if (psb != null)
		{
            // Lock value 1 attaches the effect to the hit bone so it follows the mesh; any other
            // value places it once at the hit bone, or at the character root when there is no hit
            // bone.
            if (sd.m_recipientResLock == 1)				
			{
                if (m_meshController.m_hitBone != null)
                {
                    psb.LockMesh(m_meshController.m_hitBone.gameObject);
                }				
            }
            else
            {
                if (m_meshController.m_hitBone != null)
                {
                    psb.m_transform.position = m_meshController.m_hitBone.gameObject.transform.position;
                }
                else
                {
                    psb.m_transform.position = gameObject.transform.position;
                }
            }
            psb.AutoRemoveByLoopOnce();
		}
    }
    /// <summary>
    /// Only a dead state is replaced with idle; m_bDead is cleared either way so commands are
    /// accepted again.
    /// </summary>
    public override void Alive()
    {
        if (m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE))
        {
            m_machine.NextState(new OtherIdleState());
        }
        m_bDead = false;
    }
    public override void OnPushMove(long casterID, Vector3 targetPos, int skillID)
    {
        // The push is applied 0.45 seconds later, with the target position passed through the
        // timer as its argument.
        SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(PushMove, 0.45f, targetPos);
    }
    /// <summary>
    /// Dead characters ignore the push; if a skill is pending its move target is redirected
    /// instead, otherwise a push-move node stamped with the current server time is appended to the
    /// queue. m_moveState is cleared first so a later Move starts a new move node.
    /// </summary>
    private void PushMove(System.Object o)
    {
        m_moveState = null;
        if (m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE))
        {
            return ;
        }
        if (m_machine.GetNextState() != null && m_machine.GetNextState().KindOf(CharacterStateType.SKILL_STATE))
        {
            OtherSkillState sstate = m_machine.GetNextState() as OtherSkillState;
            sstate.SetMovePos((Vector3)o);
            return;
        }

        m_actionQueue.AddLast(new ActionNode(new OtherPushMove((Vector3)o), WinMain.instance.ServerTime));
    }
    
    /// <summary>
    /// Both the current and the pending state are checked, so a skill receives the move target
    /// whether it is already running or still waiting.
    /// </summary>
    public override void OnSkillMove(Vector3 targetPos, int skillID)
    {
        CharacterState<CharacterStateType, MessageCharacterController> state = m_machine.GetState();
        if (state.KindOf(CharacterStateType.SKILL_STATE))
        {
            OtherSkillState sstate = state as OtherSkillState;
            sstate.SetMovePos(targetPos);
        }
        state = m_machine.GetNextState();
        if (state != null && state.KindOf(CharacterStateType.SKILL_STATE))
        {
            OtherSkillState sstate = state as OtherSkillState;
            sstate.SetMovePos(targetPos);
        }
    }
    /// <summary>
    /// Searches the current state, then the pending state, then the last queued node, and returns
    /// the first move state found, or null if none is.
    /// </summary>
    public OtherMoveState FindMoveState()
    {

        CharacterState<CharacterStateType, MessageCharacterController> state = m_machine.GetState();
        OtherMoveState mstate = state as OtherMoveState;
        if (mstate == null)
        {
            state = m_machine.GetNextState();
            mstate = state as OtherMoveState;
            if (mstate == null)
            {
                if (m_actionQueue.Count > 0)
                {
                    state = m_actionQueue.Last.Value.m_state;
                    mstate = state as OtherMoveState;
                }

                if (mstate == null)
                {
                    return null;
                }
            }
        }
        return mstate;
    }
    public override void SwitchState(int state)
    {
        base.SwitchState(state);
		// state is a bit set; only the DEAD_STATE bits are tested here, so other bits set
		// alongside them still trigger OnDead with caster 0.
		if ((state & GameDefaultSet.DEAD_STATE) == GameDefaultSet.DEAD_STATE)
		{
            OnDead(0);
        }
    }
    /// <summary>
    /// Used when a character first appears: a dead flag enters the dead state directly without
    /// OnDead, so none of its death or removal timers are scheduled.
    /// </summary>
    public void SwitchStateWhenStart(int state)
    {
        base.SwitchState(state);
        if ((state & GameDefaultSet.DEAD_STATE) == GameDefaultSet.DEAD_STATE)
        {
            // A poisoned character that spawns dead gets its first skinned mesh recoloured with
            // the scene colour.
            if (m_isPosion)
            {
                SkinnedMeshRenderer renderArray = GetComponentInChildren<SkinnedMeshRenderer>();
                if (renderArray != null)
                {
                    renderArray.renderer.material.SetColor("_Color", SceneColorInstance.instance.m_color);
                }
            }
            // Enters the dead state unless the character is already flagged dead and already in
            // the dead state.
            if (!m_bDead || !m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE))
            {
                m_bDead = true;
                m_machine.NextState(new OtherDeadState(true));
            }
        }
    }
	public override void OnDead(long casterID)
    {
        // Only non-player characters are removed from CharacterManager, 5 seconds after death;
        // players stay.
        if (m_info.m_objType != OBJECT_TYPE.NTYPE_PLAYER)
        {
            SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(DestroySelf, 5.0f, null);
        }
        // OnAnimationDead follows after 2.1 seconds with the boxed caster id; the task is kept so
        // it can be cancelled.
        m_deadTimeTask = TimeTaskManager.instance.AddTask(OnTimeTaskDead, 2.1f, (object)casterID);
        m_bDead = true;
        // A dead character cannot stay selected, so the selection is cleared and listeners are
        // told it is now null.
        if (GameGlobalData.instance.m_seleteChatacter == this)
        {
            GameGlobalData.instance.m_seleteChatacter = null;
            SceneEventManager.instance.OnEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, GameGlobalData.instance.m_seleteChatacter);
        }
    }
    public void ShowMesh(bool b)
    {
        if (m_meshController != null)
        {
            SkinnedMeshRenderer renderArray = m_meshController.GetComponentInChildren<SkinnedMeshRenderer>();
            if (renderArray != null)
            {
                renderArray.gameObject.SetActive(b);
            }
        }
    }
    /// <summary>
    /// Every skinned mesh is tinted green while poisoned and set back to the scene colour
    /// afterwards.
    /// </summary>
    protected override void	Posion(bool b)
    {
        if (b)
        {
            SkinnedMeshRenderer[] renderArray = GetComponentsInChildren<SkinnedMeshRenderer>();
            if (renderArray != null)
            {
                foreach (SkinnedMeshRenderer item in renderArray)
                {
                    item.renderer.material.SetColor("_Color", Color.green);
                }
            }
        }
        else
        {
            SkinnedMeshRenderer[] renderArray = GetComponentsInChildren<SkinnedMeshRenderer>();
            if (renderArray != null)
            {
                foreach (SkinnedMeshRenderer item in renderArray)
                {
                    item.renderer.material.SetColor("_Color", SceneColorInstance.instance.m_color);
                }
            }
        }
    }
    protected override void Invisible(bool b)
    {
        // Hiding clears the selection, disables the collider so the character cannot be clicked,
        // hides the mesh and disables the bind object, checking each for null first.
        if (b)
        {
            if (GameGlobalData.instance.m_seleteChatacter == this)
            {
                GameGlobalData.instance.m_seleteChatacter = null;
                SceneEventManager.instance.OnEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, GameGlobalData.instance.m_seleteChatacter);
            }
            if (m_collider != null)
            {
                m_collider.enabled = false;
            }
            if (m_meshController != null )
            {
                m_meshController.gameObject.SetActive(false);
            }
            if (m_bind != null)
            {
                m_bind.SetEnable(!b);
            }
        }
        else
        {
            // Showing again re-enables the mesh only when the global show-player-mesh flag is set.
            m_collider.enabled = true;
            if (GameGlobalData.instance.m_isShowPlayerMesh)
            {
                m_meshController.gameObject.SetActive(true);
            }
            m_bind.SetEnable(!b);
        }
    }
    protected override void AttackColorChange(bool b)
    {
        if (m_bind != null)
        {
            m_bind.ChangeNameColorByAttack(b);
        }
    }
    /// <summary>
    /// The path, queue and machine are created here because Update, FixedUpdate and every command
    /// use them; the machine starts in idle from its constructor.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
		m_path = new CharacterMovePath();
		m_actionQueue = new LinkedList<ActionNode>();
		m_machine = new MessageCharacterMachine();
        m_curAction = null;
    }
    void Update()
    {
        // With an empty queue the current action is left unchanged and nothing is entered.
        int count = m_actionQueue.Count;
		if (count == 0)
		{
			return;
		}
		long time = WinMain.instance.ServerTime;
        // With no current action the head node is entered at once, whatever its time stamp.
        if (m_curAction == null)
        {
            m_curAction = m_actionQueue.First;
            m_machine.NextState(m_curAction.Value.m_state);
            return;
        }
        LinkedListNode<ActionNode> nextNode = m_curAction.Next;
        // The next node is entered only once its time is strictly less than server time. Example:
        // head A is current and next B has time 200; at server time 200 nothing happens, at 201 B
        // is entered and the head node is removed.
        if (nextNode != null && nextNode.Value.m_time < time)
        {
            m_curAction = nextNode;
            m_machine.NextState(
                    m_curAction.Value.m_state
                );
			m_actionQueue.RemoveFirst();
        }
    }
    void FixedUpdate()
    {
        // The state machine advances on the physics tick, separately from queue handling in
        // Update.
        m_machine.Update(this);
    }
    protected override void OnDestroy()
    {
        if (GameGlobalData.instance.m_seleteChatacter == this)
        {
            GameGlobalData.instance.m_seleteChatacter = null;
            SceneEventManager.instance.OnEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, GameGlobalData.instance.m_seleteChatacter);
        }
        base.OnDestroy();
    }
	protected override void MeshSetOver()
	{
        // Collider setup and animation replay need a current state; when the machine has none,
        // only the base handling runs.
        if(m_machine.GetState() != null)
		{
			gameObject.transform.position = m_info.m_pos;
            m_collider = gameObject.AddComponent<CapsuleCollider>();
            SetCharacterBoxCollider(m_info.m_radius, m_info.m_hight);
            // The current state's animation is restarted because the mesh it played on was just
            // replaced.
            m_machine.GetState().ResetAnimat(this);
            mMainCharacter = false;
		}
        base.MeshSetOver();
	}
    public override void SetClothesOver(bool complete)
    {
		base.SetClothesOver (complete);
        // Weapon and attack name colour are applied only after the clothes finished loading.
        if (complete)
        {
            ItemDef itemdef = ItemDefManager.instance.GetDataByID(m_info.m_weaponConfigID);
            if (itemdef != null)
            {
                m_meshController.SetWeapon(itemdef.m_equipMesh, m_info.m_weaponStrong, m_info.m_weaponStart);
            }
            if (m_isAttackChange)
            {
                m_bind.ChangeNameColorByAttack(m_isAttackChange);
            }
        }
    }


    protected override void OnEvent(string str)
    {
        m_machine.OnEvent(this, str);
    }
    public override void OnClick()
    {
        SceneEventManager.instance.OnEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, this);
    }
    public void ChangeModelMesh()
    {
        // The wing is detached before the old mesh is destroyed so it survives;
        // ChangeModelMeshOver reattaches it.
        if(m_wing != null)
        {
            m_wing.transform.parent = null;
            m_wing.transform.position = Vector3.zero;
        }
        
        Destroy(m_meshController.gameObject);
        InitResource(m_info.m_modelName,ChangeModelMeshOver);
    }
    public void ChangeWeaponMesh()
    {
        ItemDef itemdef = ItemDefManager.instance.GetDataByID(m_info.m_weaponConfigID);
        if (itemdef != null)
        {
            m_meshController.ChangeWeaponMesh(itemdef.m_equipMesh, 2, m_info.m_weaponStrong, m_info.m_weaponStart);
        }
        else
        {
            // With no item definition for the weapon config id, an empty mesh name is passed.
            m_meshController.ChangeWeaponMesh(string.Empty, 2, m_info.m_weaponStrong, m_info.m_weaponStart);
        }
    }
    private void ChangeModelMeshOver(bool complete)
    {
        // On success the wing is reattached to the wing bone, or to the character root when the
        // new mesh has none, and the weapon is rebuilt on the new mesh.
        if (complete)
        {
            if(m_wing != null)
            {
                if(m_meshController.m_wingBone != null)
                {
                    m_wing.transform.parent = m_meshController.m_wingBone.transform;
                }
                else
                {
                    m_wing.transform.parent = this.transform;
                }
                m_wing.transform.localPosition = Vector3.zero;
                // The wing is reset to the parent's origin with a fixed 90 degree turn about the x
                // axis.
                m_wing.transform.localRotation = Quaternion.Euler(90, 0, 0);
            }
            m_meshController.transform.localRotation = Quaternion.Euler(Vector3.zero);
            if (!GameGlobalData.instance.m_isShowPlayerMesh)
            {
                m_meshController.gameObject.SetActive(false);
            }
            ChangeWeaponMesh();
        }
    }
	private void SetCharacterBoxCollider(float radius, float hight)
	{
		// A zero radius leaves the collider untouched. Example: radius 0.4 and height 2 give
		// radius 0.6, height 2 and centre y 1, so the capsule stands on the ground.
		if (m_collider != null && radius != 0.0f)
		{
            m_collider.radius = radius * 1.5f;
			m_collider.height = hight;
			m_collider.center = new Vector3(0, hight / 2, 0);
		}
	}
    public void DestroySelf(System.Object o)
    {
        CharacterManager.instance.DelCharacterUnit(m_info.m_ID);
    }
    private void OnTimeTaskDead(System.Object o)
    {
        // The timer argument is the casterID that OnDead boxed as long.
        long casterID = (long)o;
        OnAnimationDead(casterID);
    }
};
