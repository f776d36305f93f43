/*
 * Runs the main character's state machine, starting it in an idle state and forwarding text events
 * to whichever state is current.
 */
using UnityEngine;
using UnityCommon;
using CommonConfig;

public class MainCharacterMachine : FSMMachine<MainCharacterController ,CharacterState<CharacterStateType , MainCharacterController>>
{
    public MainCharacterMachine()
    {
        NextState(new MainCharacterIdleState());
    }
    public void OnEvent(MainCharacterController controll  ,string data){
        m_curState.OnEvent(controll, data);
    }
}
