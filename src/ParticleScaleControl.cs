/*
 * Scales every child particle system's start size and start speed together from the values
 * captured in Awake, so repeated SetSize calls scale the originals rather than compounding. For
 * example, a base size of 2 gives 1 at scale 0.5 and 4 at scale 2. Reset restores the originals,
 * and Clear restarts the systems.
 */
using UnityEngine;

public class ParticleScaleControl : MonoBehaviour
{

    ParticleSystem[] m_particle;
    float[] m_maxSize;
    float[] m_maxSpeed;

    void Awake()
    {
        m_particle =  this.gameObject.GetComponentsInChildren<ParticleSystem>();
        if (m_particle != null)
        {
            m_maxSize = new float[m_particle.Length];
            m_maxSpeed = new float[m_particle.Length];
            int i = 0;
            foreach(var val in m_particle)
            {
                m_maxSize[i] = val.startSize;
                m_maxSpeed[i] = val.startSpeed;
                i++;
            }
        }
    }

    public void Clear()
    {
        int i = 0;
        foreach (var val in m_particle)
        {
            // Stopping and then playing with children restarts each system from empty.
            val.Stop(true);
            val.Play(true);
        }
    }

    public void SetSize(float scale)
    {
        int i = 0;
        foreach (var val in m_particle)
        {
            val.startSpeed = m_maxSpeed[i] * scale;
            val.startSize = m_maxSize[i] * scale;
            i++;
        }
    }

    public void Reset()
    {
        int i = 0;
        foreach (var val in m_particle)
        {
            val.startSpeed =m_maxSpeed[i];
            val.startSize = m_maxSize[i];
            i++;
        }
    }
}
