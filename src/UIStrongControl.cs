/*
 * Switches the strong panel between its world boss tab and its strong tab when Ref_StrongInterFace
 * events arrive carrying a tab index and a row.
 */
using SingleInstance;
using UnityEngine;

public class UIStrongControl : MonoBehaviour
{
    [SerializeField]
    WorldBossList m_worldBoss;
    [SerializeField]
    StrongList m_strong;
    [SerializeField]
    FashionList m_fashion;

    [SerializeField]
    ScaleButton m_button1;
    [SerializeField]
    ScaleButton m_button2;
    [SerializeField]
    ScaleButton m_button3;


    void Awake()
    {
        UIEventManager.instance.AddEvent<int, int>(UIEventEnum.Ref_StrongInterFace, Ref);
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<int, int>(UIEventEnum.Ref_StrongInterFace, Ref);
    }

    /// <summary>
    /// Index 1 highlights the first button, shows only the world boss list and rebuilds it. Index 2
    /// first stores row in StrongInfoManager as the selected entry, then shows the strong list,
    /// which reads that value back. Other indexes change nothing. Here, button 3 is only ever reset
    /// and the fashion list only ever hidden.
    /// </summary>
    void Ref( int index ,int row )
    {
        switch (index )
        {
            case 1:
                m_button1.ClickState();
                m_button2.NormalState();
                m_button3.NormalState();
                m_worldBoss.gameObject.SetActive(true);
                m_strong.gameObject.SetActive(false);
                m_fashion.gameObject.SetActive(false);
                m_worldBoss.Ref();

                break;
            case 2:

                StrongInfoManager.instance.m_seleteIndex = row;

                m_button1.NormalState();
                m_button2.ClickState();
                m_button3.NormalState();
                m_worldBoss.gameObject.SetActive(false);
                m_strong.gameObject.SetActive(true);
                m_fashion.gameObject.SetActive(false);
                m_strong.Ref(StrongInfoManager.instance.m_seleteIndex);
                break;
        }
    }

    public void Close()
    {
        UIManager.instance.CloseUI<UIStrong>();
    }
}
