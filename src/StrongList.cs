/*
 * Hosts the type tabs and the entry list; each type-selection event makes the entry list reload.
 */
using UnityEngine;
using UnityCommon.DebugTools;

public class StrongList : MonoBehaviour {

    [SerializeField]
    private StrongInfoList m_strongList;
    [SerializeField]
    private StrongTypeList m_typeList;

    private void Awake()
    {
        // Unsubscribed in OnDestroy so the event never calls into a destroyed list.
        UIEventManager.instance.AddEvent(UIEventEnum.Ref_StrongTypeSelete, Selete);
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.Ref_StrongTypeSelete, Selete);
    }

    /// <summary>
    /// Rows start at 1, so any lower row is clamped (0 becomes 1); m_seleteIndex is reset to 1 only
    /// after both lists refresh.
    /// </summary>
    public void Ref(int row)
    {
        m_typeList.m_rowIndex = row;
        if (m_typeList.m_rowIndex < 1)
        {
            m_typeList.m_rowIndex = 1;
        }
        m_typeList.Ref();
        m_strongList.Ref();
        StrongInfoManager.instance.m_seleteIndex = 1;
    }

    public void Selete()
    {
        m_strongList.Ref();
    }
}
