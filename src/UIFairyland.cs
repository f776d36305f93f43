/*
 * Shows the minutes left in the fairyland copy and lets the player leave it. m_time holds seconds
 * and is loaded from copyData.m_fairyTime whenever CopyMap_RefreshTime is raised. CountDown then
 * runs every 60 seconds, updating the label and subtracting a minute each time. Leave asks for
 * confirmation and, if confirmed, sends a pre-leave request.
 */
using UnityEngine;
using SingleInstance;

public class UIFairyland : MonoBehaviour
{
    [SerializeField]
    private UILabel m_countDown;
    [SerializeField]
    private GameObject m_leave;
    private float m_time;
    private float t;
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CopyMap_RefreshTime, FairylandInit);
    }
    void Start()
    {
        UIEventListener.Get(m_leave).onClick = Leave;
        // The first call happens immediately and later calls follow every 60 s. Each call removes
        // 60 from m_time, which keeps the label in step with real minutes.
        InvokeRepeating("CountDown", 0, 60);
    }
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CopyMap_RefreshTime, FairylandInit);
    }
    void Leave(GameObject go)
    {
        SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.TwoButton, 
            SingleInstance<LanguageManager>.instance.GetValueById(70311),
            SingleInstance<LanguageManager>.instance.GetValueById(70002), () => 
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
            }, SingleInstance<LanguageManager>.instance.GetValueById(70001), () => 
            {
                ProtoNetWorkMessage.c2gs_pre_leave_copy_map msg = new  ProtoNetWorkMessage.c2gs_pre_leave_copy_map();
                SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_leave_copy_map);
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
            });
    }
    private void FairylandInit()
    {
        m_time = SingleInstance<GameGlobalData>.instance.copyData.m_fairyTime;
    }
    private void CountDown()
    {
        // Clamps negative values, so the label never shows negative minutes.
        if (m_time < 0)
        {
            m_time = 0;
        }
        string message = SingleInstance<LanguageManager>.instance.GetValueById(30053);
        // Minutes are truncated. For example, 150 s shows 2.
        message = string.Format(message, (int)(m_time / 60));
        m_countDown.text = message;
        // The warning fires on every tick once 60 s or less remain. After the time reaches 0, the
        // clamp brings it back each tick, so the warning repeats every minute.
        if (m_time <= 60)
        {
            ShowHint();
        }
        m_time -= 60;
    }
    private void ShowHint()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, SingleInstance<LanguageManager>.instance.GetValueById(70331));
    }
}
