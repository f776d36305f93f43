/*
 * Tab button for ComeWell copies that both raises and handles the shared CopyMap_Refresh event.
 * Click broadcasts ComeWell's list together with UICopy.m_rowIndex, and every tab that listens
 * receives it through Ref. Each tab highlights itself only when the index is its own type. This
 * tab also swaps m_daily and m_dailyNot and passes its CopyList only the maps that have an m_days
 * value.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UIEventCopyButton : MonoBehaviour
{
    [SerializeField]
    private GameObject m_daily;
    [SerializeField]
    private GameObject m_dailyNot;
    [SerializeField]
    private CopyList m_list;
    public UILabel m_label;
    public UISprite m_sprite;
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
        // This button listens to the same event, so its own Ref runs and does the filtering. The
        // styling after the call repeats what Ref has already set.
        SingleInstance<UIEventManager>.instance.OnEvent<List<CopyMap>, short, int>(UIEventEnum.CopyMap_Refresh,
            SingleInstance<CopyMapManager>.instance.GetList((int)CommonEnum.DuplicateType.ComeWell), (short)CommonEnum.DuplicateType.ComeWell, UICopy.m_rowIndex);
        m_sprite.spriteName = "1button_mingcheng1";
        m_sprite.MakePixelPerfect();
        m_label.color = new Color(0.9333333f, 0.7882353f, 0.4f);
    }
    public void Ref(List<CopyMap> list, short index, int rowIndex)
    {
        // Another tab was chosen, so this one shows the not-daily object and the grey unselected
        // style.
        if (index != (int)CommonEnum.DuplicateType.ComeWell)
        {
            m_daily.SetActive(false);
            m_dailyNot.SetActive(true);
            m_sprite.spriteName = "1button_mingcheng2";
            m_sprite.MakePixelPerfect();
            m_label.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        }
        else
        {
            m_daily.SetActive(true);
            m_dailyNot.SetActive(false);
            m_sprite.spriteName = "1button_mingcheng1";
            m_sprite.MakePixelPerfect();
            m_label.color = new Color(0.9333333f, 0.7882353f, 0.4f);
            List<CopyMap> rightList = new List<CopyMap>();
            // Maps with a null or empty m_days are dropped. For example, three maps where one has
            // empty m_days leave two in the list.
            foreach (CopyMap map in list)
            {
                if (string.IsNullOrEmpty(map.m_info.m_days) == false)
                {
                    rightList.Add(map);
                }
            }
            m_list.Ref(rightList, rowIndex);
        }
    }
}
