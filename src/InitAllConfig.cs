/*
 * Loads the configuration tables and the scene-group XML, shows progress until the loader reports
 * no work left, then moves to InitSaveFile.
 */
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
using SingleInstance;

public class InitAllConfig : InitState
{
    private bool m_bSuc = false;
    public override void Enter(InitStatesData data)
    {
        Configure.LoadConfigure("ConfigFiles/");//开始加载配置表
        SingleInstance<SceneGroup>.instance.LoadFile("Xml/");
        data.m_splash.SetPre(0.2f);
    }
    public override void Update(InitStatesData data)
    {
        if (SteamResourceCreater.m_workingNumber == 0)
        {
            data.m_machine.NextState(new InitSaveFile());
        }
        else
        {
            // Maps the remaining work onto the range 0.1–0.4. With m_allNumber 10, 10 pending
            // gives 0.1, 5 gives 0.25 and 1 gives 0.37.
            data.m_splash.SetPre(0.4f - SteamResourceCreater.m_workingNumber * 0.3f / SteamResourceCreater.m_allNumber);
        }
    }
    public override void Release(InitStatesData data)
    {
        // Runs on leaving, after all tables have loaded; LanguageManager loads before
        // LanguageDefManager's data is cleared.
        SingleInstance<LanguageManager>.instance.Load();
        SingleInstance<LanguageDefManager>.instance.data.Clear();
    }

}
