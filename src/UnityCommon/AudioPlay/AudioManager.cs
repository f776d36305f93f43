using UnityEngine;

namespace UnityCommon.AudioPlay
{
    /// <summary>
    /// Music and sound effects by name. Nothing is heard here: the manager keeps the track that
    /// plays, the volumes and the two switches; a sound effect is done as soon as it starts. The
    /// Transform argument (where a sound plays) is not used. A volume below 0 means the set
    /// sound effect volume.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        private string m_music = string.Empty;

        private float m_musicVolume = 1f;

        private float m_sfxVolume = 1f;

        private bool m_isPlayMusic = true;

        private bool m_isPlaySFX = true;

        public void PlayMusic(string name, Transform parent)
        {
            m_music = name;
        }

        public void StopMusic(string name)
        {
            if (m_music == name)
            {
                m_music = string.Empty;
            }
        }

        public void PlaySFX(string name, Transform parent, float volume)
        {
        }

        public void PlaySFXOnce(string name, Transform parent, float volume)
        {
        }

        public void ClearMusic()
        {
            m_music = string.Empty;
        }

        public void ClearSFX()
        {
        }

        public void Clear()
        {
            ClearMusic();
            ClearSFX();
        }

        public void SetMusicVolume(float volume)
        {
            m_musicVolume = volume;
        }

        public void SetSFXVolume(float volume)
        {
            m_sfxVolume = volume;
        }

        public void SetIsPlayerMusic(bool b)
        {
            m_isPlayMusic = b;
        }

        public void SetIsPlayerSFX(bool b)
        {
            m_isPlaySFX = b;
        }
    }
}
