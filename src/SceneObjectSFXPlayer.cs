/*
 * Plays a named sound effect on a repeating timer that starts with Start and is cancelled in
 * OnDestroy. Both times are set in milliseconds and converted to seconds for InvokeRepeating.
 */
using UnityEngine;

public class SceneObjectSFXPlayer:MonoBehaviour
{
    /// <summary>
    /// 声音名字
    /// </summary>
    [SerializeField]
    string m_audioName = null;

    /// <summary>
    /// 第一次播放时间点(ms)
    /// </summary>
    [SerializeField]
    int m_startTime = 0;

    /// <summary>
    /// 第二次播放时间点(ms)
    /// </summary>
    [SerializeField]
    int m_loopTime = 0;


	void Start () 
    {
        // A start time of 0 becomes 100 ms, so the first play comes 0.1 seconds after Start.
        if(m_startTime == 0)
        {
            m_startTime = 100;
        }
        // Milliseconds are scaled to seconds, for example 1500 ms becomes a 1.5 second delay.
        InvokeRepeating("PlaySFX", m_startTime * 0.001f , m_loopTime * 0.001f);
	}

    /// <summary>
    /// 播放声音
    /// </summary>
    public void PlaySFX()
    {
        // An empty name skips playback without cancelling the repeat.
        if(m_audioName == string.Empty)
        {
            return;
        }
        AudioPlayHelper.PlaySFX(m_audioName);
    }

    /// <summary>
    /// 销毁时取消重复回调
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke("PlaySFX");
    }
}
