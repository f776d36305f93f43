/*
 * Normal/hard toggle for the selected copy. Each mode click rebroadcasts CopyMap_Selete with a
 * CopyMap from CopyMapManager.dic: normal uses infoId and hard uses infoId + 1, so the hard
 * variant must be stored under the next ID. CopyMap_ModeSelete resets the toggle to normal, and
 * CopyMap_NoMode shows or hides the whole selector.
 */
using UnityEngine;
using SingleInstance;

public class UIModeSelect : MonoBehaviour
{
    [SerializeField]
    private UILabel m_hardBtnLab;
    [SerializeField]
    private UILabel m_normalBtnLab;
    [SerializeField]
    private GameObject m_hardSelet;
    [SerializeField]
    private GameObject m_nomalSelet;
    void Awake()
    {
        // OnDestroy is the only place this handler is removed, so it stays registered while
        // ShowOrHide has the object inactive.
        SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.CopyMap_NoMode, ShowOrHide);
    }
    void Start()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CopyMap_ModeSelete, NormalSelete);
        NormalSelete();
    }
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CopyMap_ModeSelete, NormalSelete);
        SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.CopyMap_NoMode, ShowOrHide);
    }
    void ShowOrHide(bool b)
    {
        gameObject.SetActive(b);
    }
    private void HardSelete()
    {
        // The selected label is drawn gold and the other beige. The selection markers switch in
        // step.
        m_hardBtnLab.color = new Color(0.9333333f, 0.7882353f, 0.4f);
        m_normalBtnLab.color = new Color(0.8705882f, 0.8196079f, 0.7450981f);
        m_hardSelet.SetActive(true);
        m_nomalSelet.SetActive(false);
    }
    private void NormalSelete()
    {
        m_normalBtnLab.color = new Color(0.9333333f, 0.7882353f, 0.4f);
        m_hardBtnLab.color = new Color(0.8705882f, 0.8196079f, 0.7450981f);
        m_hardSelet.SetActive(false);
        m_nomalSelet.SetActive(true);
    }
    public void HardButtonOnClick()
    {
        // The hard entry is the next ID after the current one. For example, infoId 3001 selects
        // dic[3002].
        SingleInstance<UIEventManager>.instance.OnEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SingleInstance<CopyMapManager>.instance.dic[SingleInstance<CopyMapManager>.instance.infoId + 1]);
        HardSelete();
    }
    public void NormalButtonOnClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SingleInstance<CopyMapManager>.instance.dic[SingleInstance<CopyMapManager>.instance.infoId]);
        NormalSelete();
    }
}
