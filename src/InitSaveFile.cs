/*
 * Loads the local save file on entry and moves to InitNetWork on the first update.
 */
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
using SingleInstance;

public class InitSaveFile : InitState
{
    public override void Enter(InitStatesData data)
    {
        // Loaded here so later states can read ResourceVersion and the pending download list.
        SingleInstance<LocallySaveFile>.instance.Load();
    }
    public override void Update(InitStatesData data)
    {
        data.m_machine.NextState(new InitNetWork());//先连接服务器
    }
    public override void Release(InitStatesData data)
    {

    }

}
