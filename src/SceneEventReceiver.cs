/*
 * Drives an Animator from events. The configured scene event switches the animator on, and the UI
 * AnimatorEnabled event sets it to the bool it carries. Both handlers are registered in Start and
 * removed in OnDestroy with the same delegates.
 */
using UnityEngine;
using UnityCommon;
using Scene;

public class SceneEventReceiver : MonoBehaviour
{
    public Scene.SceneEventEnum m_enum;

    public Animator m_animator;

    void Start()
    {
        SingleInstance.SingleInstance<Scene.SceneEventManager>.instance.AddEvent(m_enum, OnEvent);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.AnimatorEnabled, AnimatorEnabled);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<Scene.SceneEventManager>.instance.RemoveEvent(m_enum, OnEvent);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.AnimatorEnabled, AnimatorEnabled);
    }
    /// <summary>
    /// 触发事件
    /// </summary>
    void OnEvent()
    {
        // The scene event only ever enables the animator; turning it off takes the UI event with
        // false.
        m_animator.enabled = true;
    }

    void AnimatorEnabled(bool enabled)
    {
        m_animator.enabled = enabled;
    }
}
