/*
 * Finds the game server and checks the client version with two chained HTTP requests. Enter fills
 * the web-address templates in Define with Define.IP and posts to the IP endpoint. CallBackIP
 * stores the server IP, port and optional pay type, then starts the client-version request, whose
 * reply CallBack handles. Update moves to CheckResourceVersion once m_bSuc is set, which happens
 * only when the client needs no full update. Each request has its own HttpWorker, destroyed at the
 * end of its callback, and any network failure ends in a dialog that can only quit.
 */
using System;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
using SingleInstance;

internal class CheckVersion : InitState
{
    private struct VersionData
    { 
        private short mainVer;
        private short ver;
        private short lowVer;
    }

    private bool m_bSuc = false;
    bool m_bNeedDownload;

    HttpWorker m_worker;
    HttpWorker m_ipWorker;

    public override void Enter(InitStatesData data)
    {
        data.m_splash.SetPre(0.6f);
        data.m_splash.SetText(SingleInstance<LanguageManager>.instance.GetValueById(10099));
        m_ipWorker = UnityCommon.GameUnitCreater.CreateGameUnit<HttpWorker>();
		Debug.LogError("易接:随机到的后台地址为=="+Define.IP);
        // The templates are overwritten in place, so every later request sees the formatted
        // addresses, including CheckResourceVersion's use of ResourceVersionCheckWeb. This has to
        // happen before the posts below.
        Define.ClientVersionCheckWeb=string.Format(Define.ClientVersionCheckWeb,Define.IP);
        Define.ResourceVersionCheckWeb = string.Format(Define.ResourceVersionCheckWeb, Define.IP);
        Define.IPCheckWeb = string.Format(Define.IPCheckWeb, Define.IP);
        Dictionary<string, string> form = new Dictionary<string, string>()
            { 
                {"ver", Define.ClientVersion},
                { "channel", Define.IssueName}, 
                {"platform", "android" }
            };
        m_ipWorker.SetPostInfo(Define.IPCheckWeb, form, CallBackIP);
    }

    public override void Release(InitStatesData data)
    {

    }

    public override void Update(InitStatesData data)
    {
        if (m_bSuc)
        {
            data.m_machine.NextState(new CheckResourceVersion());
        }
    }


    void CallBackIP(WWW www, bool b)
    {
        if (b)
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Division_UI, "www.text " + www.text);
            //找到ip地址和端口
            char[] splite = new char[] { ':' };
            string config = www.text;
            // The reply has the form ip:port[:paytype]. Example: "H:9000:2" sets Game.IP to "H",
            // Game.Port to 9000 and s_paytype to 2; any sections after the third are ignored.
            string[] configSections = config.Split(splite);
            // With fewer than two sections nothing is stored and the version request is never
            // sent, so this state does not advance.
            if (configSections.Length >= 2)
            {
                for (int i = 0; i < configSections.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            Game.IP = configSections[0];
                            break;
                        case 1:
                            Game.Port = int.Parse(configSections[1]);
                            break;
                        case 2:
                            {
                                int payType = 0;
                                // The pay type is optional; a non-numeric value leaves
                                // GameGlobalData.s_paytype unchanged.
                                if (int.TryParse(configSections[2], out payType))
                                {
                                    GameGlobalData.s_paytype = payType;
                                }
                            }
                            break;
                    }
                }
                // The version request starts only after the server address has been stored, so the
                // two requests never run at the same time.
                m_worker = UnityCommon.GameUnitCreater.CreateGameUnit<HttpWorker>();

                Dictionary<string, string> form = new Dictionary<string, string>()
              { 
                  {"ver", Define.ClientVersion},
                  { "channel", Define.IssueName}, 
                  {"platform", "android" }
              };
                m_worker.SetPostInfo(Define.ClientVersionCheckWeb, form, CallBack);
            }
        }
        else
        {
            if (www != null)
            {
                UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Division_UI, www.error);
            }
            else
            {
                UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Division_UI, " www is null");
            }

            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(
                HintType.HINT_OK, SingleInstance<LanguageManager>.instance.GetValueById(760025),
                SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                {
                    UnityEngine.Application.Quit();
                });
        }
        // Destroys the IP worker; the worker for the second request is destroyed separately in
        // CallBack.
        UnityEngine.Object.DestroyImmediate(m_ipWorker.gameObject);
    }
    void CallBack(WWW www, bool b)
    {
        if (b)
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Division_UI, "www.text " + www.text);
            string text = www.text;
            if (text == "1")//1是不需要小更
            {
                m_bSuc = true;
            }
            else if (text.Contains("http"))
            {
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.HINT_LINK, SingleInstance<LanguageManager>.instance.GetValueById(900322), SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                {
                    UnityEngine.Application.Quit();
                }, SingleInstance<LanguageManager>.instance.GetValueById(70001), () =>
                {
                    UnityEngine.Application.OpenURL(text);
                });
            }
            else
            {
                // Any other reply that is not "1" also lets startup continue.
                m_bSuc = true;
            }
        }
        else
        {
            if (www != null)
            {
                UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Division_UI, www.error);
            }
            else
            {
                UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Division_UI, " www is null");
            }

            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(
                HintType.HINT_OK, SingleInstance<LanguageManager>.instance.GetValueById(760025),
                SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                {
                    UnityEngine.Application.Quit();
                });
        }
        UnityEngine.Object.DestroyImmediate(m_worker.gameObject);
    }
}
