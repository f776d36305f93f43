/*
 * Plays the music entry whose id is m_index once at Start; an index of 0 leaves music untouched.
 */
using UnityCommon;
using UnityEngine;
using UnityCommon.AudioPlay;
using SingleInstance;

public class AudioMusicPlayer : MonoBehaviour
{
    [SerializeField]
    private int m_index = 0;

    void Start()
    {
        if (m_index == 0)
        {
            return;
        }

        AudioPlayHelper.PlayMusic(m_index);
    }

    void Update()
    {

    }

    void OnDestroy()
    {

    }



}
