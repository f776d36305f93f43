/*
 * Drives the push settings panel's clickable rows. Start draws two boxes from LocallySaveFile,
 * pushOnOff directly and SeeWings inverted, and then hooks four click handlers. The all-push row
 * flips pushOnOff and passes the new value to AllSDKManager.SetEnableLiveOps; the daily and
 * regular rows change nothing and only raise a NewMessage UI event with a language string; the
 * m_campkillToggle row flips SeeWings.
 */
using UnityEngine;

public class PushSettingPanel : MonoBehaviour
{
    [SerializeField]
    private UISlider m_pushToggle;

    [SerializeField]
    private UISlider m_actDailyToggle;

    [SerializeField]
    private UISlider m_actTimedToggle;

    [SerializeField]
    private UISlider m_actGangToggle;

    [SerializeField]
    private UISlider m_actCampKillToggle;

    //推送
    [SerializeField]
    private GameObject m_pushallToggle;
    //日常推送
    [SerializeField]
    private GameObject m_dailyToggle;
    //常规活动推送
    [SerializeField]
    private GameObject m_regularToggle;
    //诛杀令推送
    [SerializeField]
    private GameObject m_campkillToggle;

    [SerializeField]
    private GameObject m_autoSell;
    [SerializeField]
    private GameObject m_autoDecompose;

    void Start()
    {
        InitPanel();
        // Handlers are hooked after InitPanel, and with =, so each row calls only the handler set
        // here.
        UIEventListener.Get(m_pushallToggle).onClick = PushStatus;
        UIEventListener.Get(m_dailyToggle).onClick = ActDailyStatus;
        UIEventListener.Get(m_regularToggle).onClick = ActTimedStatus;
        // m_campkillToggle is wired to CloseSeeWings, which changes SeeWings, not CampKill.
        UIEventListener.Get(m_campkillToggle).onClick = CloseSeeWings;

    }

    public void OnShow(bool b)
    {
        NGUITools.SetActive(gameObject, b);
    }

    private void InitPanel()
    {
        m_pushallToggle.GetComponent<UIToggle>().Set(SingleInstance.SingleInstance<LocallySaveFile>.instance.pushOnOff);
        // Inverted: SeeWings false shows a checked box, matching the way CloseSeeWings sets it.
        m_campkillToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.SeeWings);
    }

    #region IosPushButton OnClick

    /// <summary>
    /// IosPushAll
    /// </summary>
    /// <param name="sender"></param>
    private void PushStatus(GameObject sender)
    {
        // Box first from the negated old flag, then the flag flip, so both end on the new value
        // before it is handed to the SDK manager.
        m_pushallToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.pushOnOff);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.pushOnOff = !SingleInstance.SingleInstance<LocallySaveFile>.instance.pushOnOff;
        SingleInstance.MonoSingleInstanceDontDestroy<AllSDKManager>.instance.SetEnableLiveOps(SingleInstance.SingleInstance<LocallySaveFile>.instance.pushOnOff);
    }

    /// <summary>
    /// 是否开启日常活动推送
    /// </summary>
    /// <param name="sender"></param>
    private void ActDailyStatus(GameObject sender)
    {
        // Shows language string 950182 through the NewMessage event; no flag is stored.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950182));
    }

    /// <summary>
    /// 是否开启常规活动推送
    /// </summary>
    /// <param name="sender"></param>
    private void ActTimedStatus(GameObject sender)
    {

        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950182));
    }
    /// <summary>
    /// 是否开启诛杀令推送
    /// </summary>
    /// <param name="sender"></param>

    private void CampKillPushStatus(GameObject sender)
    {
        m_campkillToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.CampKill);
        SingleInstance.SingleInstance<LocallySaveFile>.instance.CampKill = !SingleInstance.SingleInstance<LocallySaveFile>.instance.CampKill;
    }

    private void CloseSeeWings(GameObject sender)
    {
        // Order here is flag first, then the box from the new flag negated, so a true SeeWings
        // leaves the box empty.
        SingleInstance.SingleInstance<LocallySaveFile>.instance.SeeWings = !SingleInstance.SingleInstance<LocallySaveFile>.instance.SeeWings;
        m_campkillToggle.GetComponent<UIToggle>().Set(!SingleInstance.SingleInstance<LocallySaveFile>.instance.SeeWings);
    }
    #endregion



}
