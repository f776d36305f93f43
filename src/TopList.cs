/*
 * One class tab of the ranking list. It exposes its type and an active flag and switches between a
 * normal and a selected look. On click it raises TopListOption with itself on the ranking-list
 * event singleton, where RankingList.TopListOnClick handles it.
 */
using UnityEngine;
using SingleInstance;
using UnityCommon;

public class TopList : MonoBehaviour {
    #region 可编辑变量 Field / Property
    /// <summary>
    /// 排行榜类型
    /// </summary>
    [SerializeField]
    private RankingTop_Type m_type;

    [SerializeField]
    /// <summary>
    /// 排行榜按钮
    /// </summary>
    private UIButton m_button;

    /// <summary>
    /// 背景
    /// </summary>
    [SerializeField]
    private UISprite m_sprite;

    /// <summary>
    /// 标签
    /// </summary>
    [SerializeField]
    private UILabel m_label;

    /// <summary>
    /// 激活
    /// </summary>
    [SerializeField]
    private bool m_active;

    public RankingTop_Type type
    {
        get { return m_type; }
    }

    /// <summary>
    /// Read by RankingList.Show, which re-clicks or resets only tabs marked active.
    /// </summary>
    public bool active
    {
        get { return m_active; }
        set { m_active = value; }
    }
    #endregion

    #region 成员方法 Function

    public void Normal()
    {
        m_button.isEnabled = true;
        m_sprite.spriteName = "1button_mingcheng2";
        m_sprite.MakePixelPerfect();
        m_label.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
    }

    /// <summary>
    /// Turns off the UIButton so the selected tab cannot be clicked again. MakePixelPerfect resizes
    /// the sprite after its name changes.
    /// </summary>
    public void Disabled()
    {
        m_button.isEnabled = false;
        m_sprite.spriteName = "1button_mingcheng1";
        m_sprite.MakePixelPerfect();
        m_label.color = new Color(0.93333334f, 0.7882353f, 0.4f);
    }

    #endregion

    #region 事件方法 Events

    /// <summary>
    /// 按钮点击方法
    /// </summary>
    public void ButtonOnClick()
    {
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent(RankingListBroadcast.TopListOption, this);
    }

    #endregion
}
