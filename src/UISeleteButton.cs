/*
 * One entry in the copy list. SetInfo stores a map and shows its name. OnSelete clears every
 * entry's highlight, announces the map and whether it has difficulty modes, records its ID in
 * CopyMapManager.infoId, resets the mode selector, and then highlights itself.
 */
using UnityEngine;
using SingleInstance;

public class UISeleteButton : MonoBehaviour
{
    [SerializeField]
    private UISprite m_sprite;
    [SerializeField]
    private UISprite m_back;
    [SerializeField]
    private UILabel m_name;
    public bool haveDiff;
    private CopyMap m_info;
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CopyMap_SeleteClear, ClearSelete);
    }
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CopyMap_SeleteClear, ClearSelete);
    }
    public void SetInfo(CopyMap info)
    {
        m_info = info;
        m_name.text = SingleInstance<LanguageManager>.instance.GetValueById(m_info.m_info.m_name);
    }
    public void OnSelete()
    {
        // The clear comes first because this button also handles SeleteClear. Running it after the
        // highlight below would wipe the highlight out.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_SeleteClear);
        SingleInstance<UIEventManager>.instance.OnEvent<CopyMap>(UIEventEnum.CopyMap_Selete, m_info);
        // haveDiff shows or hides the normal/hard selector through CopyMap_NoMode.
        SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.CopyMap_NoMode, haveDiff);
        // Set before ModeSelete is raised, so the selector's later normal and hard clicks look up
        // entries from this map's ID.
        SingleInstance<CopyMapManager>.instance.infoId = m_info.m_info.m_id;
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_ModeSelete);
        m_back.spriteName = "1fra_xiaotukuangzi1";
        m_sprite.spriteName = "1fra_huodongdikuang1";
        m_name.color = new Color(0.9333333f, 0.7882353f, 0.4f);
    }
    private void ClearSelete()
    {
        m_back.spriteName = "1fra_xiaotukuangzi2";
        m_sprite.spriteName = "1fra_huodongdikuang";
        m_name.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
    }
}
