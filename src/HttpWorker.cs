/*
 * Component that runs one HTTP GET or POST through WWW and reports the outcome to a callback. A
 * Set*Info call must come before Start, because Start builds the request from the stored url and
 * form. Update then polls each frame until the request is done and calls the callback once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityCommon.DebugTools;

public class HttpWorker : MonoBehaviour
{
    WWW m_www;
    WWWForm m_form;
    string m_url;
    System.Collections.Generic.Dictionary<string, string> m_key;
    Action<WWW, bool> m_action;
    bool m_bPost;
    /// <summary>
    /// Set after the callback fires so later frames stop polling and the callback is not repeated.
    /// </summary>
    bool m_bOver = false;   

    public void SetGetInfo(string url, Action<WWW, bool> action)
    {
        m_url = url;
        m_action = action;
        m_bPost = false;
    }
    public void SetPostInfo(string url, Dictionary<string, string> key, Action<WWW, bool> action)
    {
        m_url = url;
        m_key = key;
        m_form = new WWWForm();
        m_action = action;
        DebugHelper.Log(DebugTypeEnum.Http, "HttpWorker url is ==========" + m_url, true);
        foreach (var v in key)
        {
            m_form.AddField(v.Key, v.Value);
            DebugHelper.Log(DebugTypeEnum.Http, "HttpWorker m_form v.Key is ==========" + v.Key, true);
        }
        m_bPost = true;
    }

    void Start()
    {
        // No request was configured, so the callback gets (null, false) and the object is
        // destroyed at once.
        if(m_url == null)
        {
            m_action(null, false);
            DestroyImmediate(gameObject);
            return;
        }

        if (m_bPost == true)
            m_www = new WWW(m_url, m_form);
        else
            m_www = new WWW(m_url);

        if( m_www != null )
        {
            DebugHelper.Log(DebugTypeEnum.Http, "m_www start over ", true);
        }


    }

    void Update()
    {
        if (m_bOver)
            return;
        if ( m_www != null && m_www.isDone == true )
        {
            // A null error means success: the callback receives the finished WWW with true,
            // otherwise with false.
            if( m_www.error == null )
            {
                m_action(m_www, true);
                m_bOver = true;
            }
            else
            {
                m_action(m_www, false);
                m_bOver = true;
            }
        }
        else if( m_www == null )
        {
            m_action(null, false);
            m_bOver = true;
        }
    }
}
