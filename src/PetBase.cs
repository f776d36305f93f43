/*
 * A pet character. It loads its named model, or a default model when none is named, and then plays
 * idle or a pending grow effect once loading completes. Move and Stop ignore the message's
 * timestamps and time the movement from server time and the pet's own speed. Stop pins the current
 * position, jumps to the end point after the time the remaining distance takes, and queues idle
 * for that moment.
 */
using component.Tweener;

using Common.Pool;

using UnityEngine;
using UnityCommon;

using ProtoNetWorkMessage;

public class PetBase : MessageCharacterController
{
	private long m_masterId;
    private int m_petType;
    private bool m_grow;
    public long masterId
    {
        get
        {
            return m_masterId;
        }
        set
        {
            m_masterId = value;
        }
    }

    public int petType
    {
        get
        {
            return m_petType;
        }
        set
        {
            m_petType = value;
        }
    }

    /// <summary>
    /// m_grow is set by a SetGrow call made before the model arrived, and the grow runs here
    /// instead.
    /// </summary>
    public override void SetClothesOver(bool complete)
    {
        base.SetClothesOver(complete);
        if (complete)
        {
            if (m_grow)
            {
                PetGrow();
            }
            else
            {
                m_meshController.animator.Play("idle");
            }
        }
        
    }

    protected virtual void Start()
    {
        if(string.IsNullOrEmpty(m_info.m_modelName))
        {
            SetClothes("BB_KuLou_Lv01");
        }
        else
        {
            SetClothes(m_info.m_modelName);
        }
    }

    //宠物成长接口，被调用后等到宠物成长资源加之后再播出宠物成长特效
    protected virtual void PetGrow()
    {
        Grow();

        PetDef pd = PetDefManager.instance.GetDataByID(m_info.m_configID);
        // A missing PetDef gives an empty effect name. The null check below covers a Play that
        // returns nothing.
        string eff = pd == null ? string.Empty : pd.m_growEffect;

        ParticleSystemBase p = EffectManager.instance.Play<ParticleSystemBase>(eff);
        if(p != null)
        {
            p.transform.position = this.transform.position;
            p.AutoRemoveActive();
        }
        // Switches back to idle 2 seconds after the grow effect starts.
        TimeTaskManager.instance.AddTask(f=>{Idle();}, 2.0f);
        m_grow = false;
    }

    public void SetGrow()
    {
        // No child objects is taken to mean the model is not attached yet, so the grow waits for
        // SetClothesOver.
        if(this.transform.childCount == 0)
        {
            m_grow = true;
        }
        else
        {
            PetGrow();
        }
    }



    public override void Move(Vector3 startPos, Vector3 endPos, long startTime, long endTime)
    {
        long now = WinMain.instance.ServerTime;
        float dis = Vector3.Distance(startPos, endPos);

        OtherMoveState oms = m_moveState;
        if (oms == null)
        {
            oms = new OtherMoveState();
            m_moveState = oms;
            m_machine.NextState(oms);
        }
        // Travel time comes from distance over speed. For 5 units at speed 2.5 the end time is now
        // + 2000 ms.
        oms.PosNode(startPos, endPos, now, now + (long)(dis / m_info.m_speed * 1000.0f));
    }

    public override void Stop(Vector3 startPos, Vector3 endPos, long startTime, long endTime)
    {
        long now = WinMain.instance.ServerTime;
        OtherMoveState oms = m_moveState;
        if (oms == null)
        {
            return;
        }
        // Pins the current position at now first. It then jumps straight to endPos after the
        // remaining distance over speed has elapsed, e.g. 3 units at speed 2 gives now + 1500 ms,
        // and idle is queued at that same time.
        oms.PosNode(m_info.m_pos, m_info.m_pos, now, now);
        float t = Vector3.Distance(m_info.m_pos, endPos) / m_info.m_speed;
        now += (long)(t * 1000);
        oms.PosNode(startPos, endPos, now, now);
        m_actionQueue.AddLast(new ActionNode(new OtherIdleState(), now));
        m_moveState = null;
    }

    private void DestroySelf()
    {
        CharacterManager.instance.DelCharacterUnit(m_info.m_ID);
    }
}
