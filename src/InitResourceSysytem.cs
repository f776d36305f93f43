/*
 * Starts the resource system and waits for its completion callback before moving to InitAllConfig.
 * DownloadNewResource also comes back here after updating files.
 */
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
public class InitResourceSysytem : InitState
{
    private bool m_bSuc = false;

    public override void Enter(InitStatesData data)
    {
        data.m_splash.SetPre(0.1f);
        if (UnityCommon.ResLoader.ResourceSystem.Init(Suc))//设定模式 开始初始化资源系统
        {
        }

    }

    public override void Update(InitStatesData data)
    {
        if (m_bSuc)
        {
            data.m_machine.NextState(new InitAllConfig());
        }
    }
    public override void Release(InitStatesData data)
    {

    }
    /// <summary>
    /// The callback's flag is only logged; the state advances whatever its value.
    /// </summary>
    void Suc(bool o)
    {
        m_bSuc = true;
        UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.ResourceSystem, o.ToString());
    }
}
