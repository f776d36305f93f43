/*
 * An init state whose Enter, Update and Release are empty, so it never moves the state machine on
 * by itself.
 */
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
internal class InitSDK : InitState
{
    public override void Enter(InitStatesData data)
    {
    }
    public override void Release(InitStatesData data)
    {

    }

    public override void Update(InitStatesData data)
    {
        
    }

}
