/*
 * On CopyMap_Over, closes all UI, shows the finish face m_face and shields all UI.
 */
using UnityEngine;
using SingleInstance;
/// <summary>
/// 副本中专用 结算界面
/// </summary>
public class UICopyAllFace : UIPanelControl {

    [SerializeField]
    UICopyMapFinishFace m_face = null;
    [SerializeField]
    UICopyInfoInterFace m_face1;
    // Use this for initialization
    void Awake () 
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CopyMap_Over, Ref);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CopyMap_Over, Ref);

        // When m_face1 is assigned, it is destroyed immediately along with this panel; m_face is
        // not.
        if(m_face1 != null)
        {
            GameObject.DestroyImmediate(m_face1);
        }
    }

    private void Ref()
    {
        SingleInstance<UIManager>.instance.CloseAllUI();
        m_face.gameObject.SetActive(true);

        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(true);
    }

    /// <summary>
    /// 关闭页面
    /// </summary>
    public void Close() 
    {
    }
}
