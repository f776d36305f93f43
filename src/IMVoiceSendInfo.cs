/*
 * Plain data for one voice message; Play hands the local audio path to AudioPlayHelper as a file
 * URL.
 */
using UnityEngine;

public class IMVoiceSendInfo
{
    public ulong iRequestID;
    public string strText;
    public string strAudioDownloadPath;
    public string strAmrSavePath;
    public string strAudioSavePath;
    public int iDuration;
    public bool bNeedPlay;
    public bool bHaveFile;

    //外部调用,播放
    public void Play()
    {
        AudioPlayHelper.PlaySFXOnce("file:///" + strAudioSavePath, -1);
    }
}
