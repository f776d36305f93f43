// Stand-in for UnityEngine's WWW, WWWForm, AssetBundle and Ping. WWW makes a real HTTP call (System.Net.Http) in the
// background: GET, or POST of the form's fields (application/x-www-form-urlencoded); isDone turns true when
// the answer (or the failure, in error) is in. No download is an asset bundle here: assetBundle is null. Ping
// keeps state only: done at once, 0 ms.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }
    }

    public sealed class WWW : IDisposable
    {
        private static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private volatile bool m_isDone;
        private byte[] m_bytes = new byte[0];
        private string m_error;

        public WWW(string url)
        {
            Start(url, null);
        }

        public WWW(string url, WWWForm form)
        {
            Start(url, form);
        }

        private void Start(string url, WWWForm form)
        {
            Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage response = form == null
                        ? await s_client.GetAsync(url)
                        : await s_client.PostAsync(url, new FormUrlEncodedContent(form.m_fields));
                    m_bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    m_error = e.Message;
                }
                m_isDone = true;
            });
        }

        public bool isDone
        {
            get { return m_isDone; }
        }

        public string text
        {
            get { return m_isDone ? Encoding.UTF8.GetString(m_bytes) : ""; }
        }

        public byte[] bytes
        {
            get { return m_isDone ? m_bytes : new byte[0]; }
        }

        public AssetBundle assetBundle
        {
            get { return null; }
        }

        public string error
        {
            get { return m_isDone ? m_error : null; }
        }

        public void Dispose()
        {
        }
    }

    public sealed class AssetBundle : Object
    {
        private AssetBundle()
        {
        }

        public Object mainAsset
        {
            get { return null; }
        }
    }

    public sealed class Ping
    {
        public Ping(string address)
        {
        }

        public bool isDone
        {
            get { return true; }
        }

        public int time
        {
            get { return 0; }
        }
    }
}
