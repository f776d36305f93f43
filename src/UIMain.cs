/*
 * The main HUD panel. It loads the "UIMain" resource and, once loading is done, finds sixteen
 * child widgets under "UIMain(Clone)" by name. The FindWayShow event toggles the FindWay object.
 * Hide and Show also toggle the head info and top-right buttons when m_setOver is true, and
 * OnDestroy destroys each widget's GameObject.
 */
using System;
using SingleInstance;
using UnityCommon;
using UnityEngine;

public class UIMain : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private ControlKey m_controlKey;
    private MainHeadInfo m_mainHeadInfo;
    private MinChat m_minChat;
    private MinExp m_minExp;
    private MinMap m_minMap;
    private MinMissionParty m_minMissionParty;
    private OtherHeadInfo m_otherHeadInfo;
    private RightButton m_rightButton;
    private SkillButton m_skillButton;
    private TopRightButtons m_topRightButtons;
    private BottomButton m_bottomButton;
    private MinHpMp m_minHpMp;
    private ButtomTips m_bottomRe;
    private VoiceQuickButtons m_voiceButtons;
    private Transform m_clone;
    private GameObject m_find;
    private GameObject m_autoFight;

    public override UIAnchorEnum SetAnchor()
    {
        // Returns the base anchor unchanged.
        return base.SetAnchor();
    }

    private void Start()
    {
        // The subscription happens before loading, so FindWayShow can arrive while m_find is still
        // null; SetFindWay checks for that.
        SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.FindWayShow, SetFindWay);

        name = "UIMain";
        // InitmeshOver is the callback passed with the resource name, and it receives a success
        // flag.
        InitResource("UIMain", InitmeshOver);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.FindWayShow, SetFindWay);

        // Each widget object is destroyed on its own, using the references set in InitmeshOver.
        Destroy(m_controlKey.gameObject);
        Destroy(m_mainHeadInfo.gameObject);
        Destroy(m_minChat.gameObject);
        Destroy(m_minExp.gameObject);
        Destroy(m_minMap.gameObject);
        Destroy(m_minMissionParty.gameObject);
        Destroy(m_otherHeadInfo.gameObject);
        Destroy(m_rightButton.gameObject);
        Destroy(m_topRightButtons.gameObject);
        Destroy(m_skillButton.gameObject);
        Destroy(m_find);
        Destroy(m_autoFight);
        Destroy(m_bottomButton.gameObject);
        Destroy(m_minHpMp.gameObject);
        Destroy(m_bottomRe.gameObject);
        Destroy(m_voiceButtons.gameObject);
    }

    private void InitmeshOver(bool b)
    {
        if (b)
        {
            // If a child name is not found, FindChild returns null and the chained GetComponent
            // throws. The catch logs the message, and the fields after the failed lookup stay
            // null.
            try
            {
                m_clone = transform.FindChild("UIMain(Clone)");

                m_controlKey = m_clone.FindChild("Control").GetComponent<ControlKey>();
                m_mainHeadInfo = m_clone.FindChild("HeadInfo").GetComponent<MainHeadInfo>();
                m_minChat = m_clone.FindChild("MinChat").GetComponent<MinChat>();
                m_minExp = m_clone.FindChild("Exp").GetComponent<MinExp>();
                m_minMap = m_clone.FindChild("Map").GetComponent<MinMap>();
                m_minMissionParty = m_clone.FindChild("Mission_Party").GetComponent<MinMissionParty>();
                m_otherHeadInfo = m_clone.FindChild("OtherHeadInfo").GetComponent<OtherHeadInfo>();
                m_rightButton = m_clone.FindChild("RightButtons").GetComponent<RightButton>();
                m_skillButton = m_clone.FindChild("SkillButtons").GetComponent<SkillButton>();
                m_topRightButtons = m_clone.FindChild("TopRightButtons").GetComponent<TopRightButtons>();
                m_find = m_clone.FindChild("FindWay").gameObject;
                m_bottomButton = m_clone.FindChild("BottomBtn").GetComponent<BottomButton>();
                m_minHpMp = m_clone.FindChild("HpMp").GetComponent<MinHpMp>();
                m_bottomRe = m_clone.FindChild("BottomInfoTips").GetComponent<ButtomTips>();
                m_autoFight = m_clone.FindChild("AutoFight").gameObject;
                m_voiceButtons = m_clone.FindChild("VoiceButtons").GetComponent<VoiceQuickButtons>();
            }
            catch (Exception e)
            {
                UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.UI,
                    string.Format("UIMain init error: {0}", e.Message));
            }
        }
    }

    private void SetFindWay(bool b)
    {
        // Unity's bool conversion is false for a null or destroyed object, so calls made before
        // loading do nothing.
        if (m_find)
        {
            m_find.SetActive(b);
        }
    }

    public void SetExpJoin(bool b)
    {
        // Same check as in SetFindWay: nothing happens until Exp has been found.
        if (m_minExp)
        {
            m_minExp.JoinIn(b);
        }
    }

    public override void Hide()
    {
        base.Hide();
        // The inherited m_setOver flag guards these widget fields; while it is false, only the
        // base Hide runs.
        if (m_setOver)
        {
            m_mainHeadInfo.gameObject.SetActive(false);
            m_topRightButtons.gameObject.SetActive(false);
        }
    }

    public override void Show()
    {
        base.Show();
        if (m_setOver)
        {
            m_topRightButtons.gameObject.SetActive(true);
            m_mainHeadInfo.gameObject.SetActive(true);
        }
    }
}
