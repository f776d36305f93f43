/*
 * Links the world boss list to its detail panel. Init_WorldFace rebuilds the list and selects the
 * first row. Ref_WorldRight, raised when a row is selected, goes straight to the detail panel's
 * SetInfo.
 */
using UnityEngine;
using SingleInstance;

public class WorldBoss : MonoBehaviour
{
    [SerializeField]
    WorldBossList m_worldBosss;

    [SerializeField]
    WorldBossNodeInfo m_infoFace;

    void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.Init_WorldFace, Init);
        UIEventManager.instance.AddEvent<WorldBossInfo>(UIEventEnum.Ref_WorldRight, m_infoFace.SetInfo);
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.Init_WorldFace, Init);
        UIEventManager.instance.RemoveEvent<WorldBossInfo>(UIEventEnum.Ref_WorldRight, m_infoFace.SetInfo);
    }

    void Init()
    {
        WorldBossInfo info = WorldBossManager.instance.GetList()[0];

        // Ref must run first so that the first row holds a boss before SeleteOne selects it.
        m_worldBosss.Ref();
        m_worldBosss.SeleteOne();
    }


    public void CloseCallBack()
    {
        UIManager.instance.CloseUI<UIWorldBoss>();
    }
}
