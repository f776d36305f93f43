/*
 * Root of the camp panel. On each Camp_Ref event it refreshes the leader list, the military level
 * and the statistics, and it sets the camp name from m_campID. Close hides the camp panel and
 * resets the bottom-button state.
 */
using UnityEngine;

public class UICampMeshControl : MonoBehaviour 
{
    [SerializeField]
    private UILabel m_campName;

    [SerializeField]
    private UICampCountInterFace m_count;

    [SerializeField]
    private UICampNameList m_name;

    [SerializeField]
    private UICampMilitaryLevel m_level;

    private void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.Camp_Ref, Ref);
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.Camp_Ref, Ref);
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void Ref()
    {
        m_name.Ref();
        m_level.Ref();
        m_count.Ref();

        // Only camp ids 1 and 2 have names, and any other id leaves the previous label text in
        // place.
        if (SingleInstance.SingleInstance<CampManager>.instance.m_campID == 1)
        {
            m_campName.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(500001);
        }
        else if (SingleInstance.SingleInstance<CampManager>.instance.m_campID == 2)
        {
            m_campName.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(500002);
        }
    }

    /// <summary>
    /// 退出
    /// </summary>
    public void Close()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICamp>(PanelShowStyle.CenterScaleBigNomal);
        // The flag is cleared and BottomBtns is raised with false and no callback, the same steps
        // as the camp selection panel's Close.
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        UIEventManager.instance.OnEvent(UIEventEnum.BottomBtns, false, (System.Action)null);
    }
}
