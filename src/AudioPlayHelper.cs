/*
 * Static front for audio in which each call reaches the persistent AudioManager singleton.
 * Id-based calls first resolve a MusicDef through MusicDefManager and use its m_name, and do
 * nothing when the id has no entry. PlayAudio alone remembers the last name it started in
 * g_audioName, so it can skip restarting the same track; the other play calls neither read nor
 * update that field. Sound effect, stop, clear, volume and on/off setting calls pass straight
 * through.
 */
using SingleInstance;
using UnityCommon.AudioPlay;
using UnityEngine;

public class AudioPlayHelper
{
    /// <summary>
    /// Name last started by PlayAudio, compared against the next requested name when restart is
    /// false.
    /// </summary>
    private static string g_audioName = string.Empty;

    public static void PlayAudio(int audioId, bool restart = true)
    {
        MusicDef music = SingleInstance<MusicDefManager>.instance.GetDataByID(audioId);
        if (music != null)
        {
            // Plays when the name differs or restart is true; e.g. PlayAudio(7, false) twice in a
            // row plays only on the first call, while PlayAudio(7) replays each time.
            if (!music.m_name.Equals(g_audioName) || restart)
            {
                PlayMusic(music.m_name);

                // Recorded after starting playback so the next call compares against this track.
                g_audioName = music.m_name;
            }
        }
    }


    #region Music

    public static void PlayMusic(string name)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().PlayMusic(name, null);
    }

    public static void PlayMusic(int id)
    {
        MusicDef music = SingleInstance<MusicDefManager>.instance.GetDataByID(id);
        if (music != null)
        {
            MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().PlayMusic(music.m_name, null);
        }
    }

    #endregion

    #region SFX

    public static void PlaySFX(string name)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().PlaySFX(name, null, -1);
    }

    public static void PlaySFXOnce(string name, float volume)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().PlaySFXOnce(name, null,volume);
    }

    public static void PlaySFX(string name, float volume)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().PlaySFX(name, null, volume);
    }

    /// <summary>
    /// Sound effects are looked up by id in the same MusicDef table as music.
    /// </summary>
    public static void PlaySFX(int id)
    {
        MusicDef music = SingleInstance<MusicDefManager>.instance.GetDataByID(id);
        if (music != null)
        {
            MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().PlaySFX(music.m_name, null, -1);
        }
    }

    #endregion

    #region Stop

    public static void StopMusic(string name)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().StopMusic(name);
    }

    /// <summary>
    /// Stops by the resolved name; an unknown id stops nothing.
    /// </summary>
    public static void StopMusic(int id)
    {
        MusicDef music = SingleInstance<MusicDefManager>.instance.GetDataByID(id);
        if (music != null)
        {
            MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().StopMusic(music.m_name);
        }
    }

    #endregion


    #region Clear
    public static void ClearMusic()
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().ClearMusic();
    }

    public static void Clear()
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().Clear();
    }

    public static void ClearSfx()
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().ClearSFX();
    }
    #endregion

    #region Volume

    public static void SetMusicVol(float vol)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().SetMusicVolume(vol);
    }

    public static void SetSFXVol(float vol)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().SetSFXVolume(vol);
    }

    #endregion

    #region setting

    public static void SetIsPlayMusic(bool b)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().SetIsPlayerMusic(b);
    }

    public static void SetIsPlaySFX(bool b)
    {
        MonoSingleInstanceDontDestroy<AudioManager>.GetInstance().SetIsPlayerSFX(b);
    }
    #endregion
}
