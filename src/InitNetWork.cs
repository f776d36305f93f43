/*
 * Waits for any network connection, then picks the next init state. Enter checks reachability.
 * With no connection it shows a hint whose button closes it and checks again, and this repeats
 * until a local-area or carrier data network is available. Update then goes to CheckVersion when
 * ResourceSystem.s_InitSteam is set. Otherwise it goes straight to InitOver, skipping the version
 * and resource checks.
 */
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
using SingleInstance;
internal class InitNetWork : InitState
{

    public override void Enter(InitStatesData data)
    {
        m_data = data;
        data.m_splash.SetPre(0.5f);
        data.m_splash.SetText(SingleInstance<LanguageManager>.instance.GetValueById(10100));
        CheckNetState();
    }

    InitStatesData m_data;

    bool m_bConnect = false;

    public override void Release(InitStatesData data)
    {

    }

    public override void Update(InitStatesData data)
    {
        if (m_bConnect)
        {
            if (UnityCommon.ResLoader.ResourceSystem.s_InitSteam)
            {
                m_data.m_machine.NextState(new CheckVersion());
            }
            else
            {
                m_data.m_machine.NextState(new InitOver());
            }
        }
    }

    void Succeed()
    {
        m_bConnect = true;
    }

    void CheckNetState()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(
                HintType.HINT_OK, SingleInstance<LanguageManager>.instance.GetValueById(20034),
                SingleInstance<LanguageManager>.instance.GetValueById(70001), () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                    // Each press runs the check again, so the dialog keeps coming back while the
                    // device is offline.
                    CheckNetState();
                });
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Succeed();
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Succeed();
        }


    }
}
