/*
 * Keeps two bars and their labels in step with the main character. Awake subscribes to the HP and
 * MP change events, Start joins the bottom anchor and seeds both bars from the character's current
 * info, and OnDestroy removes the same handlers. Both paths end in the shared static Show, which
 * writes "now/max" and a clamped fill.
 */
using System;
using UnityEngine;
using UnityCommon.DebugTools;

/// <summary>
/// Main screen HP and MP bars of the main character, at the bottom anchor. Both follow the
/// MainHeadHpInfoChange / MainHeadMpInfoChange events (current, max).
/// </summary>
public class MinHpMp : MonoBehaviour
{
    [SerializeField]
    private UISprite m_hp;
    [SerializeField]
    private UISprite m_mp;
    [SerializeField]
    private UILabel m_hpLabel;
    [SerializeField]
    private UILabel m_mpLabel;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.MainHeadHpInfoChange, ChangeHp);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.MainHeadMpInfoChange, ChangeMp);
    }

    private void Start()
    {
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.Bottom);
        // If the main character or its control is not there yet, the error is only logged and the
        // bars wait for the first change event.
        try
        {
            GameCharacterInfo info = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info;
            ChangeHp(info.m_HP, info.m_maxHP);
            ChangeMp(info.m_MP, info.m_maxMP);
        }
        catch (Exception e)
        {
            DebugHelper.LogError(DebugTypeEnum.UI, "MainPlayer is null, error :" + e.Message);
        }
    }

    /// <summary>
    /// Removes exactly the handlers Awake added, so later events never reach a destroyed panel.
    /// </summary>
    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.MainHeadHpInfoChange, ChangeHp);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.MainHeadMpInfoChange, ChangeMp);
    }

    private void ChangeHp(int now, int max)
    {
        Show(m_hp, m_hpLabel, now, max);
    }

    private void ChangeMp(int now, int max)
    {
        Show(m_mp, m_mpLabel, now, max);
    }

    /// <summary>
    /// A zero max or a value above max shows a full bar.
    /// </summary>
    private static void Show(UISprite bar, UILabel label, int now, int max)
    {
        if (label != null)
        {
            label.text = string.Format("{0}/{1}", now, max);
        }
        if (bar != null)
        {
            // Negative values clamp to an empty bar: now 30 and max 120 give 0.25, while now 150
            // or max 0 give 1.
            bar.fillAmount = (max <= 0 || now >= max) ? 1f : (now < 0 ? 0 : now) / (float)max;
        }
    }
}
