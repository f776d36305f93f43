/*
 * Queues log lines and sends them over TCP from a background thread. Log only writes to the Unity
 * console. LogWarning and LogError build a line and add it to m_message, which callers and the
 * sender thread share under g_lock. Start must run first: it starts the thread and connects, and
 * nothing leaves the queue until the client is connected.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class Debuger
{
    private enum LogType
    {
        Log,
        LogWarning,
        LogError
    }

    /// <summary>
    /// Created by the private constructor and used only through the static g_instance.
    /// </summary>
    private TcpClient m_client = null;
    private Thread m_thread = null;
    private List<string> m_message = null;

    private Debuger()
    {
        m_client = new TcpClient();
        m_thread = new Thread(Run);
        m_thread.IsBackground = true;
        m_message = new List<string>();
    }

    static Debuger g_instance = new Debuger();
    static object g_lock = new object();
    public static Debuger instance 
    {
        get
        {
            return g_instance;
        }
    }

    public void Start()
    {
        IPHostEntry hostEntry = Dns.GetHostEntry("192.168.100.108");
        m_thread.Start();
        try
        {
            m_client.Connect(hostEntry.AddressList[0], 9600);
        }
        catch(Exception)
        {
            // A failed Connect aborts the thread that was just started and closes the client, so
            // later warnings and errors only build up in the queue.
            Stop();
        }
    }

    public void Stop()
    {
        m_thread.Abort();
        // This last flush runs after the thread is aborted, so lines queued since the thread's
        // previous pass still go out if the client is connected.
        Send();
        m_client.Close();
    }

    private void Send()
    {
        // g_lock is held across the whole send loop, so a caller that queues a line waits until
        // the current flush ends.
        lock (g_lock)
        {
            if(m_client!=null)
            {
                if (m_client.Connected)
                {
                    NetworkStream stream = m_client.GetStream();
                    for (int i = 0; i < m_message.Count; ++i)
                    {
                        byte[] reqmsg = Encoding.ASCII.GetBytes(m_message[i]);
                        try
                        {
                            m_client.Client.Send(reqmsg);
                        }
                        catch (SocketException)
                        {
                            // The remote side closed or reset the connection: the client is no
                            // longer connected, so the messages stay queued.
                            return;
                        }
                    }
                    m_message.Clear();
                }
            }
        }
    }

    private void Run()
    {
        while (true)
        {
            Send();
            // The loop ends only when Stop aborts the thread, and the 3 ms sleep sets how often
            // the queue is flushed.
            Thread.Sleep(3);
        }
    }

    private void Send(string message)
    {
        lock(g_lock)
        {
            m_message.Add(message);
        }
    }

    private static void DebugLog(LogType logType, object message)
    {
        StackTrace st = new StackTrace(true);
        // Frame 0 is DebugLog and frame 1 is LogWarning or LogError, so frame 2 is their caller,
        // whose class and line go into the text, e.g. "[<time>,Player,42,LogWarning],hit".
        StackFrame sf = st.GetFrame(2);
        string info = string.Format("[{0},{1},{2},{3}],{4}", DateTime.Now, sf.GetMethod().ReflectedType.Name, sf.GetFileLineNumber(), logType, message);
        g_instance.Send(info);
    }

    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        DebugLog(LogType.LogWarning, message);
    }

    public static void LogError(object message)
    {
        DebugLog(LogType.LogError, message);
    }
}
