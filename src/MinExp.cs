using UnityEngine;

/// <summary>
/// Main screen experience bar of the main character: current exp against the exp the current level
/// needs (PlayerExpDef). It sits in the bottom anchor and steps out of it while the bottom buttons
/// hide that anchor, so it stays in sight.
/// </summary>
public class MinExp : MonoBehaviour
{
    [SerializeField]
    private UISprite m_exp;
    [SerializeField]
    private UILabel m_expLabel;

    private long m_currentExp;
    private int m_maxExp;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<long>(UIEventEnum.MainPlayerExpChange, ChangeExp);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainPlayerMaxExpChange, ChangeMaxExp);
    }

    private void Start()
    {
        JoinIn(true);
        GamePlayerInfo info = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info;
        m_currentExp = info.m_exp;
        PlayerExpDef def = SingleInstance.SingleInstance<PlayerExpDefManager>.instance.GetDataByID(info.m_level);
        m_maxExp = def != null ? def.m_exp : 0;
        Refresh();
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<long>(UIEventEnum.MainPlayerExpChange, ChangeExp);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainPlayerMaxExpChange, ChangeMaxExp);
    }

    /// <summary>
    /// true: back into the bottom anchor; false: out of it into the centre anchor, keeping its place
    /// on screen, while the bottom anchor is hidden.
    /// </summary>
    public void JoinIn(bool b)
    {
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, b ? UIAnchorEnum.Bottom : UIAnchorEnum.Center);
    }

    private void ChangeExp(long exp)
    {
        m_currentExp = exp;
        Refresh();
    }

    private void ChangeMaxExp(int maxExp)
    {
        m_maxExp = maxExp;
        Refresh();
    }

    /// <summary>
    /// A zero max (no PlayerExpDef row) shows a full bar.
    /// </summary>
    private void Refresh()
    {
        if (m_expLabel != null)
        {
            m_expLabel.text = string.Format("{0}/{1}", m_currentExp, m_maxExp);
        }
        if (m_exp != null)
        {
            m_exp.fillAmount = (m_maxExp <= 0 || m_currentExp >= m_maxExp) ? 1f : (m_currentExp < 0 ? 0 : m_currentExp) / (float)m_maxExp;
        }
    }
}
