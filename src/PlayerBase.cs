/*
 * The base player character. It picks a model by name, or the career default when no name is set,
 * and once the model has loaded applies the global mesh visibility, its own show flag and the
 * weapon. Move and Stop turn network movement into OtherMoveState path nodes plus a queued idle,
 * and ignore movement while the current or next state is the dead state.
 */
using System;

using eCharacterState = CharacterStateType;
using UnityEngine;
using UnityCommon;
using SingleInstance;

using Common.Resource;

public class PlayerBase : MessageCharacterController
{
    /// <summary>
    /// Remembers the requested visibility, so a ShowMesh call made before the model loads is
    /// applied in SetClothesOver.
    /// </summary>
    private bool m_bShowMesh = true;

    public PlayerBase()
        :base()
    {

    }

	protected virtual void Start()
	{
        // With no model name and a career outside these cases, nothing is loaded.
        if (m_info.m_modelName == null || m_info.m_modelName.Equals(string.Empty))
        {
            switch (m_info.m_career)
            {
                case (int)CommonEnum.Career_Type.ZHAN_SHI:
                    SetClothes(CONST.ZSINIT_MODEL);
                    break;
                case (int)CommonEnum.Career_Type.FA_SHI:
                    SetClothes(CONST.FSINIT_MODEL);
                    break;
                case (int)CommonEnum.Career_Type.DAO_SHI:
                    SetClothes(CONST.DSINIT_MODEL);
                    break;
            }
        }
        else
        {
            SetClothes(m_info.m_modelName);
        }
	}

    public override void SetClothesOver(bool complete)
    {
        base.SetClothesOver(complete);
        // The global setting is applied first, but on a complete load ShowMesh below sets the
        // object active from this player's own flag, so that flag wins.
        m_meshController.gameObject.SetActive(SingleInstance.SingleInstance<GameGlobalData>.instance.m_isShowPlayerMesh);
        if (complete)
        {
            ShowMesh(m_bShowMesh);
            // Weapon ID 0 means no weapon. An ID with no ItemDef falls back to the common weapon
            // mesh.
            if (m_info.m_weaponConfigID != 0)
            {
                ItemDef def = ItemDefManager.instance.GetDataByID(m_info.m_weaponConfigID);
                if (def != null)
                {
                    m_meshController.SetWeapon(def.m_equipMesh, m_info.m_weaponStrong, m_info.m_weaponStart);
                }
                else
                {
                    m_meshController.SetWeapon(CONST.COMMON_WEAPON, m_info.m_weaponStrong, m_info.m_weaponStart);
                }
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        
        
    }

    public void ShowMesh(bool b)
    {
        m_bShowMesh = b;

        if(m_meshController)
        {
            if (m_meshController.gameObject.activeSelf != b)
            {
                m_meshController.gameObject.SetActive(b);
            }
            // Re-runs the current state's Enter on this character after the visibility change.
            CharacterState<CharacterStateType, MessageCharacterController> cs = m_machine.GetState();
            cs.Enter(this);
        }
    }

	public override void Move(Vector3 startPos, Vector3 endPos, long startTime, long endTime)
	{
		if (m_machine.GetNextState() != null && m_machine.GetNextState().KindOf(CharacterStateType.DEAD_STATE) ||
            m_machine.GetState() != null && m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE ))
        {
            return;
        }
		
		long now = MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime;
		OtherMoveState oms = m_moveState;
        // An existing move pins the current position as a node at now before the new segment is
        // added, and moves the machine back into the move state if it has left it.
        if (oms != null)
        {
            if (m_machine.GetState().GetType() != CharacterStateType.MOVE_STATE)
            {
                m_machine.NextState(oms);
            }
            oms.PosNode(m_info.m_pos, m_info.m_pos, now, now, false);
        }
        else
        {
            oms = new OtherMoveState();
            m_moveState = oms;
            m_machine.NextState(oms);
        }

        // Unlike PetBase, players follow the message's own start and end times.
        oms.PosNode(startPos, endPos, startTime, endTime);
	}

	public override void Stop(Vector3 startPos, Vector3 endPos, long startTime, long endTime)
	{
		long now = MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime;
        OtherMoveState oms = m_moveState;
        if (oms == null)
        {
            return;
        }
        // Cleared before the dead check, so even a dead character drops its move state.
        m_moveState = null;
        if ((m_machine.GetNextState() != null && m_machine.GetNextState().KindOf(CharacterStateType.DEAD_STATE)) ||
            (m_machine.GetState() != null && m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE)))
        {
            return;
        }
        // Pins the current position now, then jumps to endPos at startTime, and idle is queued for
        // that same moment.
        oms.PosNode(m_info.m_pos, m_info.m_pos, now, now);
        oms.PosNode(startPos, endPos, startTime, startTime);
        m_actionQueue.AddLast(new ActionNode(new OtherIdleState(), startTime));
	}

}
