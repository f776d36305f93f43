using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

/// <summary>
/// The start scene's MonoBehaviour: it creates Game and drives it from Unity's messages, keeps the
/// server time and sends the map server heartbeat while it is started.
/// </summary>
public class WinMain : MonoSingleInstanceDontDestroy<WinMain>
{
    /// <summary>
    /// Seconds between two heartbeats to the map server.
    /// </summary>
    private const float s_heartInterval = 5f;

    private Game m_game;

    private long m_serverTime = 0;
    private float m_serverTimeAt = 0f;
    private float m_pauseAt = 0f;

    /// <summary>
    /// Server time in milliseconds: the last time the server sent, advanced by the time passed
    /// since it came.
    /// </summary>
    public long ServerTime
    {
        get
        {
            return m_serverTime + (long)((Time.realtimeSinceStartup - m_serverTimeAt) * 1000f);
        }
        set
        {
            m_serverTime = value;
            m_serverTimeAt = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// The server time less the delay that other units' actions are played behind.
    /// </summary>
    public long DelayServerTime
    {
        get
        {
            return ServerTime - GameDefaultSet.s_delayTime;
        }
    }

    public long KingServerTime = 0;

    /// <summary>
    /// The server time, in seconds, at which the last heartbeat was sent.
    /// </summary>
    public long PingValue = 0;

    public long GamePing = 0;

    private void Start()
    {
        m_game = new Game();
        m_game.Init();
    }

    private void Update()
    {
        m_game.Update();
    }

    private void FixedUpdate()
    {
        m_game.FixedUpdate();
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            m_pauseAt = Time.realtimeSinceStartup;
            m_game.OnPause((long)m_pauseAt);
        }
        else
        {
            m_game.OnResume((long)(Time.realtimeSinceStartup - m_pauseAt));
        }
    }

    private void OnApplicationQuit()
    {
        m_game.GameDestroy();
    }

    public void StartSendHearttime()
    {
        CancelInvoke("SendHeart");
        InvokeRepeating("SendHeart", s_heartInterval, s_heartInterval);
    }

    public void EndSendHearttime()
    {
        CancelInvoke("SendHeart");
    }

    public void SendHeart()
    {
        PingValue = ServerTime / 1000;
        c2gs_heart_beat heart = new c2gs_heart_beat();
        SingleInstance<MapServer>.instance.Send(heart, GameCode.cmd_c2gs_heart_beat);
        NetworkCheck.instance.SendHeartbeat();
    }
}
