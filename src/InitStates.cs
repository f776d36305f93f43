/*
 * Provides the base state, shared data and machine for the startup sub-steps that GS_Init drives.
 */
using UnityEngine;

using UnityCommon;

/************************************************
 * 初始化状态
*/
public abstract class InitState : IState<InitStatesData>
{
    protected InitState()
    {
    }
}

/// <summary>
/// Passed to every init state; it carries a step counter, the owning machine for transitions and
/// the splash panel for progress.
/// </summary>
public class InitStatesData
{
    public int m_step;
    public InitStatesMachine m_machine;
    public UISplash m_splash;
}

public class InitStatesMachine : FSMMachine<InitStatesData, InitState>
{
    public InitStatesMachine()
    {
    }
}
