/*
 * Forwards bool, integer, speed and play calls to the Animator found on this object in Awake,
 * skipping each call when no Animator exists; m_hitBone marks where hit effects are placed.
 */
using UnityEngine;
using UnityCommon;

public class CharacterMeshController : MeshControllerBase
{
    [SerializeField]
    public GameObject m_hitBone;

    Animator m_animator;

    public Animator animator
    {
        get
        {
            return m_animator;
        }
    }

    /// <summary>
    /// An override of Awake must call base.Awake, or m_animator stays null and every setter does
    /// nothing.
    /// </summary>
    protected virtual void Awake()
    {
        m_animator = GetComponent<Animator>();
    }

    public void SetBool(string param, bool b)
    {
        if (m_animator)
        {
            m_animator.SetBool(param, b);
        }
    }

    public void SetInt(string param, int i)
    {
        if (m_animator)
        {
            m_animator.SetInteger(param, i);
        }
    }
    
    public void SetSpeed(float s)
    {
        if (m_animator)
        {
          m_animator.speed = s;
        }
    }
    public void Play(string name, int layer = 0, float time = 0.0f)
    {
        if (m_animator)
        {
            m_animator.Play(name, layer, time);
        }
    }
}
