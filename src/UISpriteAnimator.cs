/*
 * Steps an NGUI sprite through a list of sprite names, showing one name every m_time seconds. Play
 * runs forward and Reverse runs backward, each in its own coroutine started by name. Both
 * directions share m_index. A forward run ends with it at the second-to-last entry, and a backward
 * run ends with it at 0, so the next run in the other direction continues from where the last one
 * stopped. m_playing and m_reverseing stop a second start in the same direction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/NGUI SpriteAnimator")]
public class UISpriteAnimator : MonoBehaviour
{
    [SerializeField]
    public UISprite m_sprite;

    [System.Serializable]
    public class SpriteAnimator
    {
        [SerializeField]
        public string m_name;
    }
    [SerializeField]
    public List<SpriteAnimator> m_group;


    /// <summary>
    /// Seconds each sprite name stays visible, limited in the inspector to 0.01–12.
    /// </summary>
    [Range( 0.01f , 12)]
    [SerializeField]
    public float m_time;

    private bool m_playing = false;
    private bool m_reverseing = false;
    private int m_index = 0;

    protected virtual void Start() 
    {
        
    }

    void OnEnable() 
    {
    }

    void OnDisable() 
    {
        // When the GameObject is deactivated Unity stops its coroutines, so the flags are cleared
        // here; otherwise Play or Reverse would keep returning early afterward.
        m_playing = m_reverseing = false;
    }

    /// <summary>
    /// 编辑器
    /// </summary>
    [ContextMenu("Play")]
    public void PlayMenu()
    {
        Play(true);
    }

    /// <summary>
    /// 播放
    /// </summary>
    /// <param name="ignorePlay">是否将序号归零</param>
    public void Play( bool ignorePlay = false ) 
    {
        if ( m_playing )
        {
            if (ignorePlay )
            {
                m_index = 0;
                // Stopping by string only affects coroutines that were started with the string
                // overload, which is why both start calls use the name.
                StopCoroutine("Playing");
                StartCoroutine("Playing");
            }
            return;
        }

        m_playing = true;

        if (ignorePlay )
            m_index = 0;

        StartCoroutine("Playing");
    }

    private IEnumerator Playing()
    {


        // Needs more than two names; with fewer, no frame is shown.
        if (m_sprite != null && m_group.Count > 2 )
        {
            // Shows entries 0 to Count-2 and never the last one; with 4 names it shows 0, 1, 2.
            while ( m_index < (m_group.Count - 1) )
            {
                m_sprite.spriteName = m_group[m_index++].m_name;
                yield return new WaitForSeconds(m_time);
            }

            // Leaves the index at the last frame shown, so a following Reverse starts from that
            // frame, e.g. index 2 with 4 names.
            m_index = m_group.Count - 2;
            m_playing = false;
        }
    }

    /// <summary>
    /// 编辑器
    /// </summary>
    [ContextMenu("Reverse")]
    public void ReverseMenu()
    {
        Reverse(true);
    }

    /// <summary>
    /// 逆序播放
    /// </summary>
    /// <param name="ignorePlay">是否到最后一帧</param>
    public void Reverse (  bool ignorePlay = false )
    {
        if (m_reverseing)
        {
            if (ignorePlay)
            {
                m_index = m_group.Count - 2;
                StopCoroutine("Reverseing");
                StartCoroutine("Reverseing");
            }
            return;
        }

        m_reverseing = true;

        if (ignorePlay)
            m_index = m_group.Count - 2;


        StartCoroutine("Reverseing");
    }

    private IEnumerator Reverseing()
    {
        if (m_sprite != null && m_group.Count > 2)
        {
            // Counts down to 0 inclusive; with 4 names and m_index 2 it shows 2, 1, 0.
            while (m_index > -1)
            {
                m_sprite.spriteName = m_group[m_index--].m_name;
                yield return new WaitForSeconds(m_time);
            }

            m_index = 0;
            m_reverseing = false;
        }
    }
}
