/*
 * Runs startup after the logo. Entering shows a live-ops popup keyed by the device identifier,
 * starts the global and map servers and hides the main camera. It then builds a nested init state
 * machine that begins with resource-system setup. The shared InitStatesData carries that machine
 * and the splash panel, so each init step can advance the machine and report progress. Each update
 * ticks the machine, and release runs a network reachability check.
 */
using UnityEngine;
using SingleInstance;

public class GS_Init : GameState
{
    private InitStatesMachine m_machine;
    private InitStatesData m_data;
    //构造函数
    public GS_Init()
    {
        m_state = GameStateEnum.Init;
    }

    //进入
    public override void Enter(GameStateData data)
    {
        MonoSingleInstanceDontDestroy<AllSDKManager>.instance.ShowPopLiveOps(SystemInfo.deviceUniqueIdentifier);
        //启动Server
        SingleInstance.SingleInstance<GlobalServer>.GetInstance().Start();
        SingleInstance.SingleInstance<MapServer>.GetInstance().Start();
        if (Camera.main != null)
            Camera.main.gameObject.SetActive(false);
        m_machine = new InitStatesMachine();
        m_machine.NextState(new InitResourceSysytem());
        m_data = new InitStatesData();
        // Stored so init states, which only receive m_data, can call NextState on this same
        // machine.
        m_data.m_machine = m_machine;

        GameObject go = GameObject.Find("UI Root");
        if (go != null)
        {
            // Requires UI Root to contain this child path; Find returns null otherwise and
            // .gameObject throws.
            go = go.transform.Find("Camera/Anchor/Panel/Anchor(Center)/UISplash").gameObject;
            m_data.m_splash = go.GetComponent<UISplash>();
            go.SetActive(true);
            m_data.m_splash.SetPre(0);
            m_data.m_splash.SetText(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950042));
        }
    }

    //更新
    public override void Update(GameStateData data)
    {
        m_machine.Update(m_data);
    }

    //释放
    public override void Release(GameStateData data)
    {
        MonoSingleInstanceDontDestroy<NetworkCheck>.instance.InternetReachability();
    }
}
