/*
 * Acts as a tab button for one ranking list type. Init shows or hides it, and Normal and Disabled
 * switch its enabled state, sprite and label colour. A click broadcasts the button itself with
 * RankingListOption so listeners can read its type.
 */
using UnityEngine;
using SingleInstance;

public class RankingButton : MonoBehaviour
{
    [SerializeField]
    private RankingList_Type m_type;
    [SerializeField]
    private UIButton m_button;
    [SerializeField]
    private UISprite m_sprite;
    [SerializeField]
    private UILabel m_label;
    [SerializeField]
    private bool m_active;

    public RankingList_Type type
    {
        get
        {
            return m_type;
        }
    }
    public bool active
    {
        get
        {
            return m_active;
        }
        // Changes only the flag; unlike Init, it does not show or hide the GameObject.
        set
        {
            m_active = value;
        }
    }

    public void Init(bool active)
    {
        this.m_active = active;
        gameObject.SetActive(m_active);
    }

    public void Normal()
    {
        m_button.isEnabled = true;
        m_sprite.spriteName = "1fra_landiandikuang";
        // MakePixelPerfect resizes the sprite to the newly assigned sprite's native size.
        m_sprite.MakePixelPerfect();
        m_label.color = new Color32(226, 226, 226, 255);
    }
    public void Disabled()
    {
        m_button.isEnabled = false;
        m_sprite.spriteName = "1icon_landian";
        m_sprite.MakePixelPerfect();
        m_label.color = new Color32(238, 201, 102, 255);
    }

    public void ButtonOnClick()
    {
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<RankingButton>(RankingListBroadcast.RankingListOption, this);
    }
}
