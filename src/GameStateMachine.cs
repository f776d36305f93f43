/*
 * Defines the base class and machine for top-level game states. Each state records its
 * GameStateEnum so KindOf can test it. The machine is reached through singletons and starts itself
 * in GS_Logo when constructed.
 */
using UnityCommon;

//把状态装配放到FSM 里，这样状态就不用考虑装配了
//并且在设计界面的时候可以非常清晰的看到各个状态之间的转换
public abstract class GameState : IState<GameStateData>
{
    protected GameStateEnum m_state;
    public virtual void OnResume()
    {
    }

    public virtual void OnPause()
    {
    }


    public bool KindOf(GameStateEnum state)
    {
        // Exact enum match only; each subclass must set m_state in its constructor or this
        // compares against the default value.
        return m_state == state;
    }

    protected GameState()
    {
    }
}

public class GameStateData
{
}

public class GSM : SingleInstance.SingleInstance<GameStateMachine>
{
}

public class GameStateMachine : FSMMachine<GameStateData, GameState>
{
    public static GameStateMachine instance { get { return SingleInstance.SingleInstance<GameStateMachine>.instance; } }
    public static GameStateMachine Instance { get { return SingleInstance.SingleInstance<GameStateMachine>.instance; } }
    public GameStateMachine()
    {
        // Creating the machine immediately enters GS_Logo, which starts the whole state chain.
        NextState(new GS_Logo());
    }
}
