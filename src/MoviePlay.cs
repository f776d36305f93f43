/*
 * Plays the movie named by m_name full screen with hidden controls on Start, then clears
 * m_isPlaying at the end of the frame after the playback call returns.
 */
using UnityEngine;
using System.Collections;
using UnityCommon.DebugTools;

public class MoviePlay : MonoBehaviour
{
    public string m_name;
    public bool m_isPlaying = true;
	// Use this for initialization
	void Start ()
    {
        m_isPlaying = true;

        StartCoroutine(playMovice());
	}

    IEnumerator playMovice()
    {
        Handheld.PlayFullScreenMovie(m_name, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
        yield return new WaitForEndOfFrame();
        DebugHelper.Log(DebugTypeEnum.Defalut, "over", true);
        m_isPlaying = false;
    }

    void OnGUI()
    {
    }
}
