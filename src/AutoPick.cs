/*
 * Periodically clicks the nearest NPC that NpcManager reports, but only while enabled and while no
 * progress is running. Start turns this on and creates a new Timer that calls UpdatePick. Stop
 * turns it off, destroys the timer and raises ProgressClose.
 */
using UnityEngine;

public class AutoPick : SingleInstance.SingleInstance<AutoPick> {
    private bool m_enabled;
    private Timer m_timer;

    public class Picker
    {
        private NPCBase m_npc;
        private float m_distance = float.MaxValue;

        public Picker(NPCBase npc, float distance)
        {
            m_npc = npc;
            m_distance = distance;
        }

        public NPCBase npc
        {
            get
            {
                return m_npc;
            }
        }
        public float distance
        {
            get
            {
                return m_distance;
            }
        }
    }

    public bool enabled
    {
        get
        {
            return m_enabled;
        }
    }

    public void Start()
    {
        m_enabled = true;
        // Destroying any earlier timer stops repeated Start calls from leaving two timers that
        // both call UpdatePick.
        if (m_timer != null)
        {
            m_timer.Destroy();
        }
        m_timer = new Timer(0.5f, float.MaxValue, UpdatePick);
    }

    void UpdatePick()
    {
        if (m_enabled && !Progress.progress)
        {
            NPCBase ted = null;
            float teddist = float.MaxValue;

            foreach (Picker picker in SingleInstance.SingleInstance<NpcManager>.instance.GetPickNpc(6.0f))
            {
                // Strict less-than keeps the first of equal distances: for 3.2, 1.5, 1.5 the
                // second entry wins. An empty result leaves ted null, so nothing is clicked.
                if (picker.distance < teddist)
                {
                    teddist = picker.distance;
                    ted = picker.npc;
                }
            }

            if (ted != null)
            {
                ted.OnClick();
            }
        }
    }

    public void Stop()
    {
        if (m_enabled)
        {
            m_enabled = false;
            if (m_timer != null)
            {
                m_timer.Destroy();
            }

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ProgressClose);
        }
    }
}
