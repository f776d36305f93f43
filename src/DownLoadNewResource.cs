/*
 * Downloads the resource files listed by CheckResourceVersion one at a time into
 * Application.persistentDataPath. When all are done it promotes the pending resource version to
 * the current one and returns to InitResourceSysytem. Push starts the file at m_index and advances
 * the counter; Success records the finished file and pushes again. Error and skipped files set
 * m_bNext instead, so Update pushes on the next frame. Finished files are saved after each
 * success, so a restart with the same pending version skips them.
 */
using System;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
using UnityCommon;
using Common.Utils;
using SingleInstance;
class DownloadNewResource : InitState
{
    List<string> m_needDownloadList;

    int m_index = 0;

    DownloadWork m_worker;
    bool m_bSuc = false;
    List<string> m_url;

    /// <summary>
    /// Both lists must have the same length and be index-aligned: file i is fetched from
    /// urlList[i].
    /// </summary>
    public DownloadNewResource(List<string> list, List<string> urlList)
    {
        m_needDownloadList = list;
        m_url = urlList;
    }


    public override void Enter(InitStatesData data)
    {
        m_index = 0;
        // Stored before Push, because Push reads the splash from m_data.
        m_data = data;
        Push();
        data.m_splash.SetPre(0.8f);
    }

    public override void Release(InitStatesData data)
    {

    }

    public override void Update(InitStatesData data)
    {
        if (m_bSuc)
        {
            data.m_machine.NextState(new InitResourceSysytem());
        }
        if (m_bNext)
        {
            m_bNext = false;
            Push();
        }
    }

    public void Success(string url)
    {
        // m_index was already advanced when this download started, so the finished file is at
        // m_index - 1.
        SingleInstance<LocallySaveFile>.instance.DownloadFinishResourceList.Add(m_needDownloadList[m_index - 1]);
        SingleInstance<LocallySaveFile>.instance.Save();
        Push();
    }

    public void Error(string url)
    {
        // Steps the counter back so the next Push starts the same file again.
        m_index--;
        m_bNext = true;
    }

    InitStatesData m_data;

    public void Push()
    {
        m_data.m_splash.SetText(SingleInstance<Helpers>.instance.GetLanguageString(950173) + m_index + "/" + m_needDownloadList.Count);
        // An empty list reaches this branch on the first Push, so the version is promoted without
        // any download.
        if (m_index==m_needDownloadList.Count)
        {
            m_bSuc = true;
            SingleInstance<LocallySaveFile>.instance.ResourceVersion = SingleInstance<LocallySaveFile>.instance.DownloadResourceVersion;
            SingleInstance<LocallySaveFile>.instance.DownloadResourceVersion=string.Empty;
            SingleInstance<LocallySaveFile>.instance.DownloadFinishResourceList.Clear();
            SingleInstance<LocallySaveFile>.instance.Save();
        }
        else
        {
            // Files already finished, or whose name would resolve outside the data folder, are
            // skipped without a download.
            if (!SingleInstance<LocallySaveFile>.instance.DownloadFinishResourceList.Contains(m_needDownloadList[m_index])
                && IsInsideFolder(Application.persistentDataPath, m_needDownloadList[m_index]))
            {
                m_worker = new DownloadWork(m_url[m_index], Application.persistentDataPath + "/"  + m_needDownloadList[m_index], Success, Error);
            }
            else
            {
                m_bNext = true;
            }
            m_index++;
        }
    }


    bool m_bNext = false;

    /// <summary>
    /// Resolves both paths and checks that the file stays under baseDir. The trailing separator
    /// stops a sibling such as "/data2" from matching root "/data". A name like "../x" resolves
    /// above the root and returns false, and so does any path that GetFullPath rejects.
    /// </summary>
    private static bool IsInsideFolder(string baseDir, string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }
        try
        {
            string root = System.IO.Path.GetFullPath(baseDir);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()))
            {
                root += System.IO.Path.DirectorySeparatorChar;
            }
            string full = System.IO.Path.GetFullPath(baseDir + "/" + fileName);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }
}
