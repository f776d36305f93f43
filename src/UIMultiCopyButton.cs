/*
 * Tab button for BackPack copies, following the same CopyMap_Refresh pattern as the other copy
 * tabs. Click broadcasts the BackPack list with UICopy.m_rowIndex, and Ref highlights this tab and
 * passes the list to its CopyList unfiltered only when the index matches.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UIMultiCopyButton : MonoBehaviour
{
    public UILabel m_label;
    public UISprite m_sprite;
    [SerializeField]
    private CopyList m_list;
    void Awake()
    {
        // Starts in the unselected look.
        m_sprite.spriteName = "1button_mingcheng2";
        m_sprite.MakePixelPerfect();
        m_label.color = new Color(1, 1, 1);
        SingleInstance<UIEventManager>.instance.AddEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh, Ref);
    }
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh, Ref);
    }
    public void Click()
    {
        // This button also receives the event, so its own Ref fills the list.
        SingleInstance<UIEventManager>.instance.OnEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh,
            SingleInstance<CopyMapManager>.instance.GetList((int)CommonEnum.DuplicateType.BackPack), (short)CommonEnum.DuplicateType.BackPack, UICopy.m_rowIndex);
        m_sprite.spriteName = "1button_mingcheng1";
        m_sprite.MakePixelPerfect();
        m_label.color = new Color(0.9333333f, 0.7882353f, 0.4f);
    }
    public void Ref(List<CopyMap> list, short index, int rowIndex)
    {
        // Any other tab's index only restyles this button grey and leaves its list untouched.
        if (index != (int)CommonEnum.DuplicateType.BackPack)
        {
            m_sprite.spriteName = "1button_mingcheng2";
            m_sprite.MakePixelPerfect();
            m_label.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        }
        else
        {
            m_sprite.spriteName = "1button_mingcheng1";
            m_sprite.MakePixelPerfect();
            m_label.color = new Color(0.9333333f, 0.7882353f, 0.4f);
            m_list.Ref(list, rowIndex);
        }
    }
}
