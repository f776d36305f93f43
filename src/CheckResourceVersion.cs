/*
 * Asks the resource-version web endpoint whether the local resources are current, and picks the
 * next startup step from the reply. Enter posts the saved resource version, channel, platform and
 * client version through a temporary HttpWorker. CallBack parses the reply, records the pending
 * download in LocallySaveFile and sets this state's fields. Update polls those fields each frame
 * and moves the init machine to DownloadNewResource or InitOver once m_bSuc is set. The download
 * path goes on only after the player confirms a dialog, so CallBack has already written
 * m_fileList, m_urlList and m_bNeedDownload by the time m_bSuc can become true.
 */
using System;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
using SingleInstance;

internal class CheckResourceVersion : InitState
{
    private bool m_bSuc = false;
    HttpWorker m_worker;

    /// <summary>
    /// Set only on the download path; once m_bSuc is true, Update reads it to choose
    /// DownloadNewResource over InitOver.
    /// </summary>
    bool m_bNeedDownload;
    /// <summary>
    /// Parallel lists: m_fileList[i] is the relative file name fetched from m_urlList[i], and
    /// DownloadNewResource indexes both with the same counter.
    /// </summary>
    List<string> m_fileList;
    List<string> m_urlList;

    public override void Enter(InitStatesData data)
    {
        data.m_splash.SetPre(0.7f);
        data.m_splash.SetText(SingleInstance<LanguageManager>.instance.GetValueById(10099));

        m_worker = UnityCommon.GameUnitCreater.CreateGameUnit<HttpWorker>();

        Dictionary<string, string> form = new Dictionary<string, string>()
            { 
                {"ver", SingleInstance<LocallySaveFile>.instance.ResourceVersion},
                { "channel", Define.IssueName}, 
                {"platform", "android" },
                {"vers",Define.ClientVersion }
            };
        m_worker.SetPostInfo(Define.ResourceVersionCheckWeb, form, CallBack);
    }

    public override void Release(InitStatesData data)
    {

    }

    public override void Update(InitStatesData data)
    {
        if (m_bSuc)
        {
            if (m_bNeedDownload)
            {
                data.m_machine.NextState(new DownloadNewResource(m_fileList, m_urlList));
            }
            else
            {
                data.m_machine.NextState(new InitOver());
            }
        }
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
            else if (text == "0")//0后台没有配置资源
            {
                // This branch only logs: it neither shows a dialog nor sets m_bSuc, so Update
                // keeps waiting in this state.
                UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Division_UI, "没有配置资源");
            }
            else if (!string.IsNullOrEmpty(text))
            {
                char[] splite = new char[] { '@' };
                char[] splite1 = new char[] { '%' };
                char[] splite2 = new char[] { ';' };
                char[] splite3 = new char[] { '-' };

                string[] info1 = text.Split(splite);
                string newVersion = info1[0];
                string size = info1[1];
                string[] info = info1[2].Split(splite2);
                List<string> m_serverList = new List<string>();
                // This local list hides the field of the same name; it is copied into the field
                // only after the dialog has been set up.
                List<string> m_fileList = new List<string>();

                foreach (string s in info)
                {
                    if (string.IsNullOrEmpty(s))
                    {
                        continue;
                    }
                    string[] urlInfo = s.Split(splite1);
                    string url = "http://" + urlInfo[0];

                    string[] file = urlInfo[1].Split(splite3);
                    foreach (string f in file)
                    {
                        m_serverList.Add(url + "/" + f);
                        m_fileList.Add(f);
                    }
                }
                string tmpInfo = info1[2];
                {
                    // The size text from the reply is appended unchanged to the localized message.
                    string alarm = SingleInstance<LanguageManager>.instance.GetValueById(900323) + size;

                    // The first button quits the application; the second sets m_bSuc and closes
                    // the hint, and that is what lets Update start the download.
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.HINT_LINK, alarm, SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                    {
                        UnityEngine.Application.Quit();
                    }, SingleInstance<LanguageManager>.instance.GetValueById(70001), () =>
                    {
                        m_bSuc = true;
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                    });
                    // A different target version makes the files finished for an earlier pending
                    // download invalid. For the same version the list is kept, so a resumed
                    // download skips those files.
                    if(SingleInstance<LocallySaveFile>.instance.DownloadResourceVersion!=newVersion)
                    {
                        SingleInstance<LocallySaveFile>.instance.DownloadFinishResourceList.Clear();;
                    }
                    SingleInstance<LocallySaveFile>.instance.DownloadResourceVersion = newVersion;
                    // Saved now so an interrupted download can resume against the same version
                    // after a restart.
                    SingleInstance<LocallySaveFile>.instance.Save();
                    this.m_fileList = m_fileList;
                    m_urlList = m_serverList;
                    m_bNeedDownload = true;
                }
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

            // When the request fails, the hint's only button quits the app; this state offers no
            // retry.
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(
                HintType.HINT_OK, SingleInstance<LanguageManager>.instance.GetValueById(760025),
                SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                {
                    UnityEngine.Application.Quit();
                });
        }
        // Runs on every branch, so the worker for each request is destroyed once its callback has
        // fired.
        UnityEngine.Object.DestroyImmediate(m_worker.gameObject);
    }

}
