// Stand-in for UnityEngine's Animator, AnimatorStateInfo, Animation, ParticleSystem and AudioSource. Nothing is
// animated, emitted or heard; they keep their state. One piece of real work: the Animator's clip events.
// Animator.clipEvents (a prefab can set it) lists the clip's animation events as "Method" or "Method@seconds";
// when the Animator becomes enabled on an active object, or Play is called, each event is sent to its GameObject
// with SendMessage once its time has passed (scaled by speed), as a clip's animation event would be.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal float m_normalizedTime;

        public float normalizedTime
        {
            get { return m_normalizedTime; }
        }
    }

    public class Animator : Behaviour
    {
        public List<string> clipEvents = new List<string>();
        public float speed = 1f;

        [NonSerialized]
        private readonly Dictionary<string, object> m_parameters = new Dictionary<string, object>();
        [NonSerialized]
        private float m_clock;
        [NonSerialized]
        private bool m_running;
        [NonSerialized]
        private int m_nextEvent;

        public void SetBool(string name, bool value)
        {
            m_parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            m_parameters[name] = value;
        }

        public void Play(int stateNameHash)
        {
            Play(null, -1, 0f);
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, 0f);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (m_isEnabled)
            {
                Restart();
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            float length = ClipLength();
            info.m_normalizedTime = length <= 0f ? 1f : m_clock / length;
            return info;
        }

        internal override void HostEnable()
        {
            Restart();
        }

        internal override void HostDisable(bool byDeactivation)
        {
            m_running = false;
        }

        private void Restart()
        {
            m_clock = 0f;
            m_nextEvent = 0;
            m_running = true;
            if (!Runtime.s_animators.Contains(this))
            {
                Runtime.s_animators.Add(this);
            }
        }

        private static void ParseEvent(string text, out string method, out float time)
        {
            int at = text.IndexOf('@');
            method = at < 0 ? text.Trim() : text.Substring(0, at).Trim();
            time = at < 0 ? 0f : float.Parse(text.Substring(at + 1), CultureInfo.InvariantCulture);
        }

        private float ClipLength()
        {
            float length = 0f;
            foreach (string e in clipEvents)
            {
                string method;
                float time;
                ParseEvent(e, out method, out time);
                length = Math.Max(length, time);
            }
            return length;
        }

        // Called by the frame loop after Update: advances the clip and sends the events whose time has come,
        // in their order in the list.
        internal void RunEvents()
        {
            if (!m_running || m_destroyed || !m_isEnabled)
            {
                return;
            }
            m_clock += Time.deltaTime * speed;
            while (m_running && m_nextEvent < clipEvents.Count)
            {
                string method;
                float time;
                ParseEvent(clipEvents[m_nextEvent], out method, out time);
                if (time > m_clock)
                {
                    break;
                }
                m_nextEvent++;
                Runtime.SendMessage(gameObject, method, null, false, SendMessageOptions.RequireReceiver);
            }
        }
    }

    public class Animation : Behaviour
    {
        public bool Play()
        {
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1f;
        public float startSpeed = 5f;
        public float startDelay;
        public float startLifetime = 5f;
        public float duration = 5f;
        public float emissionRate = 10f;
        public bool enableEmission = true;
        public bool loop = true;
        public bool playOnAwake = true;
        public float playbackSpeed = 1f;

        [NonSerialized]
        private bool m_playing;
        [NonSerialized]
        private float m_startTime;

        // A system set to play on awake starts when its object becomes active, and stops when it goes.
        internal override void HostActivate()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        internal override void HostDeactivate()
        {
            m_playing = false;
        }

        // Seconds since Play (scaled by playbackSpeed), while playing.
        public float time
        {
            get { return m_playing ? (Time.time - m_startTime) * playbackSpeed : 0f; }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            m_playing = true;
            m_startTime = Time.time;
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            m_playing = false;
        }

        public void Pause()
        {
            Pause(true);
        }

        public void Pause(bool withChildren)
        {
            m_playing = false;
        }

        // Alive while playing: a looping system until stopped, another until its duration and the last
        // particle's lifetime have passed.
        public bool IsAlive()
        {
            return m_playing && (loop || time < startDelay + duration + startLifetime);
        }
    }

    public class AudioSource : Behaviour
    {
    }
}
