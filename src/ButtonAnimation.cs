/*
 * Plays the GameObject's Animation when ButtonOnClick is called. The component is cached in Start
 * and RequireComponent keeps one on the object, so a call that arrives before Start finds it null
 * and does nothing.
 */
using System.Runtime;
using UILib;
using SimpleFramework.Controller;
using SimpleFramework.UI;
using Utility;
using UnityEngine;
using SingleInstance;

/// <summary>
/// 点击后触发动画
/// </summary>
[RequireComponent(typeof(Animation))]
public class ButtonAnimation : MonoBehaviour
{
    /// <summary>
    /// 动画
    /// </summary>
    private Animation m_animation;

    void Start()
    {
        m_animation = GetComponent<Animation>();
    }

    /// <summary>
    /// 这个方法在按钮UIEventListener中指定
    /// </summary>
    public void ButtonOnClick()
    {
        if(m_animation!=null)
        {
            m_animation.Play();
        }
    }
}
