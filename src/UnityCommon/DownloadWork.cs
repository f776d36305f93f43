using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityCommon.ResLoader;

namespace UnityCommon
{
    /// <summary>
    /// Downloads url (WWW) into the file path, then calls success or error with the url, in a
    /// later frame than the constructor.
    /// </summary>
    public class DownloadWork
    {
        private string m_url;

        private string m_path;

        private Action<string> m_success;

        private Action<string> m_error;

        public DownloadWork(string url, string path, Action<string> success, Action<string> error)
        {
            m_url = url;
            m_path = path;
            m_success = success;
            m_error = error;

            ResourceSystem.StartWork(Work());
        }

        private IEnumerator Work()
        {
            WWW www = new WWW(m_url);
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                PathCreater.CreatePathHaveFileName(m_path);
                File.WriteAllBytes(m_path, www.bytes);
                www.Dispose();
                m_success(m_url);
            }
            else
            {
                www.Dispose();
                m_error(m_url);
            }
        }
    }
}
