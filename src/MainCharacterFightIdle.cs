/*
 * Fight-idle state that, three seconds after the object is created, returns the character to idle
 * on every Update unless a skill or dead state is already queued next.
 */
using UnityEngine;
using UnityCommon;
using SingleInstance;
using Scene;

public class MainCharacterFightIdle : CharacterState<CharacterStateType,MainCharacterController>
{
    bool m_isOver = false;
    public MainCharacterFightIdle()
    {
        // The timer starts in the constructor, not in Enter, and its handle is not kept.
        TimeTaskManager.instance.AddTask(TimeUp,3f);
    }
    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.FIGHT_IDLE_STATE;
    }
    public override CharacterStateType GetType()
    {
        return CharacterStateType.FIGHT_IDLE_STATE;
    }
    public override void Enter(MainCharacterController data)
    {        
    }
    public override void Update(MainCharacterController data)
    {
        if (m_isOver)
        {
            // A queued skill or death takes priority over falling back to idle.
            if (data.m_fsmMachine.GetNextState() != null && (data.m_fsmMachine.GetNextState().KindOf(CharacterStateType.SKILL_STATE) ||
                data.m_fsmMachine.GetNextState().KindOf(CharacterStateType.DEAD_STATE)))
                return;
            data.Idle();
        }
    }
    public override void Release(MainCharacterController data)
    {
    }
    public override void OnEvent(MainCharacterController machine, string data)
    {
    }
    public override void ResetAnimat(MainCharacterController data)
    {
    }
    /// <summary>
    /// Movement and skills stay allowed while waiting.
    /// </summary>
    public override bool IsCanMove()
    {
        return true;
    }
    public override bool IsCanSkill()
    {
        return true;
    }
    void TimeUp(object o)
    {
        m_isOver = true;
    }
}
