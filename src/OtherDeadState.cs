/*
 * Death state for server-driven characters. On Enter it sets the dead animation, drops queued
 * actions and effects and, for monsters and pets, plays the death sound and clears them from
 * selection. A monster killed by a known caster either slides away from the killer (dead type 0)
 * or is hidden behind a death effect. Type-0 monsters also schedule Display after 3 time units,
 * which removes the nav agent and makes Update sink the mesh; a "DeadOver" event ends the slide.
 */
using SingleInstance;

public class OtherDeadState : CharacterState<CharacterStateType, MessageCharacterController>
{
    public int m_damage;
    /// <summary>
    /// Object ID of the killer, set before Enter; 0 skips the slide and the facing.
    /// </summary>
    public long m_casterID;

    private bool m_isAnimationOver;

    /// <summary>
    /// Set by Display; it switches Update from sliding to sinking.
    /// </summary>
    private bool m_isDisplay;

    private long m_id;

    /// <summary>
    /// Local offset of the mesh while it sinks; its y drops by 0.015 on every Update.
    /// </summary>
    private UnityEngine.Vector3 m_offer = UnityEngine.Vector3.zero;

    private UnityEngine.NavMeshAgent m_agent;

    /// <summary>
    /// Unit direction from the killer to the corpse, along which the body slides.
    /// </summary>
    private UnityEngine.Vector3 m_dir = UnityEngine.Vector3.zero;
    /// <summary>
    /// Non-null only while a type-0 monster slides: created in Enter and cleared by the "DeadOver"
    /// event.
    /// </summary>
    private TimeCounter m_counter;

    public OtherDeadState(bool isAnimationOver)
    {
        m_isAnimationOver = isAnimationOver;
    }

    public override void Enter(MessageCharacterController data)
    {
        data.SetAnimator("dead", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("dead", true);
        }
        data.CloseAllStateEffect();
        // Queued and current actions are dropped so that nothing else runs on the corpse.
        data.m_actionQueue.Clear();
        data.m_curAction = null;

        if (data.m_info.m_objType == OBJECT_TYPE.NTYPE_MONSTER || data.m_info.m_objType == OBJECT_TYPE.NTYPE_PET)
        {
            if (data.m_info.m_deadMusicID != 0)
            {
                AudioPlayHelper.PlaySFX(data.m_info.m_deadMusicID);
            }

            // A dead selected target is deselected, and listeners are told the selection is now
            // null.
            if (SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null && SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID == data.m_info.m_ID)
            {
                SingleInstance<GameGlobalData>.instance.m_seleteChatacter = null;
                SingleInstance<Scene.SceneEventManager>.instance.OnEvent(Scene.SceneEventEnum.SeleteCharacterChange, SingleInstance<GameGlobalData>.instance.m_seleteChatacter);
            }
            if (data.m_bDead && m_casterID != 0)
            {
                CharacterBase target = SingleInstance<CharacterManager>.instance.GetCharacter(m_casterID);
                if (target != null)
                {
                    // Points away from the killer: a corpse at (10,0,0) and a killer at (7,0,4)
                    // give (3,0,-4), normalized to (0.6,0,-0.8).
                    m_dir = (data.m_info.m_pos - target.m_info.m_pos).normalized;
                    if (data.m_info.m_objType == OBJECT_TYPE.NTYPE_MONSTER)
                    {
                        if (data.m_info.m_deadType == 0)
                        {
                            // Dead type 0 slides: the counter starts now and Update measures the
                            // slide with it.
                            m_counter = new TimeCounter();
                        }
                        else
                        {
                            // Other dead types play the configured effect locked to this object,
                            // hide the mesh, clear the bound display and remove the collider.
                            ParticleSystemBase effect = SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>(data.m_info.m_deadEffect, 1);
                            if (effect != null)
                            {
                                effect.LockMesh(data.gameObject);
                            }
                            data.ShowMesh(false);
                            data.m_bind.Clear();
                            UnityEngine.Object.Destroy(data.m_collider);
                        }
                    }
                    data.gameObject.transform.LookAt(target.m_info.m_pos);
                }
            }
            // This also runs when no killer was known; m_counter then stays null, so the body does
            // not slide and only sinks after Display.
            if (data.m_info.m_objType == OBJECT_TYPE.NTYPE_MONSTER && data.m_info.m_deadType == 0)
            {
                SingleInstance<TimeTaskManager>.instance.AddTask(Display, 3, null);
                m_agent = data.GetComponent<UnityEngine.NavMeshAgent>();
                m_id = data.m_info.m_ID;

                // The logical position is synced from the transform unless the transform is still
                // at the origin; the slide starts from this position.
                if (data.m_transform.position != UnityEngine.Vector3.zero)
                {
                    data.m_info.m_pos = data.m_transform.position;
                }
                m_offer = UnityEngine.Vector3.zero;
                if (data.m_bind != null)
                {
                    data.m_bind.Clear();
                }
                UnityEngine.Object.Destroy(data.m_collider);
            }
        }
    }

    public override void Update(MessageCharacterController data)
    {
        if (m_isDisplay == false && m_counter != null)
        {
            // Slide distance grows with the square root of elapsed time: at speed 4 it is 8 units
            // after 1 time unit and 16 after 4.
            data.gameObject.transform.position = data.m_info.m_pos + m_dir * UnityEngine.Mathf.Sqrt(m_counter.GetPassTime()) * data.m_info.m_speed * 2;
        }
                
        if (m_isDisplay)
        {
            // The mesh sinks 0.015 per frame with no lower limit, until the state ends or the
            // object is removed.
            m_offer.y -= 0.015f;
            if (data.m_meshController != null)
            {
                data.m_meshController.transform.localPosition = m_offer;
            }
        }
    }

    public override void Release(MessageCharacterController data)
    {
        // Clears both the dead flag and the deadOver flag, although this class only sets dead.
        data.SetAnimator("dead", false);
        data.SetAnimator("deadOver", false);

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("dead", false);
            data.m_wing.SetAnimator("deadOver", false);
        }
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.DEAD_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.DEAD_STATE;
    }

    public override void OnEvent(MessageCharacterController machine, string data)
    {
        // Ends the slide, and the body stays where it stopped.
        if (data == "DeadOver")
        {
            m_counter = null;
        }
    }

    public override bool IsCanMove()
    {
        return true;
    }

    public override bool IsCanSkill()
    {
        return true;
    }

    public override void ResetAnimat(MessageCharacterController data)
    {
        // Reapplies the dead animation and closes effects without touching the action queue or the
        // slide.
        data.SetAnimator("dead", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("dead", true);
        }
        data.CloseAllStateEffect();
    }

    public void Display(object o)
    {
        // Runs as the scheduled time task: removes the nav agent taken in Enter, then starts
        // sinking.
        UnityEngine.Object.Destroy(m_agent);
        m_isDisplay = true;
    }
}
