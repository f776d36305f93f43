/*
 * Runs a left-anchored side panel with task, team and target tabs and a slide-out toggle. Task and
 * Target each disable their own button, show their content and hide the team view, while Team does
 * the reverse for the other two; OpenTarget and CloseTarget swap which of the task and target
 * buttons is present. OpenBtnCallBackHandler flips m_is, turns the arrow and plays one
 * TweenPosition forward or back, and a MissionPartyOpen event resets to the task tab and slides
 * the panel back if it was toggled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;
using GameSpace;


public class MinMissionParty: MonoBehaviour
{
    public TeamInterFace m_teamInterFace;
    public MissionInterFace m_mission;
    /// <summary>
    /// Slide state: true after an odd number of toggles, when the panel has been played forward to
    /// x -183.
    /// </summary>
    private bool m_is;
    [SerializeField] private UIButton m_taskButton;
    [SerializeField] private UIButtonExtend m_taskButtonExtend;
    [SerializeField] private GameObject m_task;
    [SerializeField] private UIButton m_teamButton;
    [SerializeField] private UIButtonExtend m_teamButtonExtend;
    [SerializeField] private TeamInterFace m_team;
    [SerializeField] private UIButton m_targetButton;
    [SerializeField] private UIButtonExtend m_targetButtonExtend;
    [SerializeField] private GameObject m_target;
    /// <summary>
    /// Last toggle button clicked; MissionPartyOpen reuses it to toggle back, so nothing slides
    /// back before the first click.
    /// </summary>
    private GameObject mSender;

    private void Start()
    {
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject , UIAnchorEnum.Left);
        // OnDestroy removes these same m_teamInterFace methods, so reassigning that field in
        // between leaves the handlers registered.
        SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Team_Create, m_teamInterFace.Enable );
        SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Team_Dismiss, m_teamInterFace.Disable );
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MissionPartyOpen , MissionPartyOpen);
        SingleInstance<GameEventManager>.instance.AddEvent<Dictionary<long, TeamMemberInfo>, long>(GameEventEnum.Team_Info, m_teamInterFace.SetInfo);
        Task();
    }

    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Team_Create, m_teamInterFace.Enable );
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Team_Dismiss, m_teamInterFace.Disable );
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MissionPartyOpen , MissionPartyOpen);
        SingleInstance<GameEventManager>.instance.RemoveEvent<Dictionary<long, TeamMemberInfo>, long>(GameEventEnum.Team_Info,
             m_teamInterFace.SetInfo);
    }

    private void OnEnable()
    {

    }

    private void OnDisable()
    {

    }

    public void OpenTarget()
    {
        m_taskButton.gameObject.SetActive(false);
        m_task.SetActive(false);
        m_targetButton.gameObject.SetActive(true);
        // The target state depends on the team view: with it up, the target button looks normal
        // and its content stays hidden; without it, the target content shows and its button looks
        // disabled.
        if (m_team.gameObject.activeSelf)
        {
            m_targetButtonExtend.Normal();
            m_target.SetActive(false);
        }
        else
        {
            m_targetButtonExtend.Disabled();
            m_target.SetActive(true);
        }
    }

    public void CloseTarget()
    {
        m_taskButton.gameObject.SetActive(true);
        if (m_team.gameObject.activeSelf)
        {
            m_taskButtonExtend.Normal();
            m_task.SetActive(false);
        }
        else
        {
            m_taskButtonExtend.Disabled();
            m_task.SetActive(true);
        }
        m_targetButton.gameObject.SetActive(false);
        m_target.SetActive(false);
    }

    public void OpenBtnCallBackHandler(GameObject sender)
    {
        mSender = sender;
        m_is = !m_is;
        if (m_is)
        {
            // A 180-degree Y turn mirrors the arrow while the panel is toggled; zero restores it.
            sender.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        }
        else
        {
            sender.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
        
        TweenPosition tween = GetComponent<TweenPosition>();
        
        if (tween == null)
        {
            // The tween is added on first use and reused afterwards, with its endpoints set again
            // each time.
            tween = gameObject.AddComponent<TweenPosition>(); 
        }
        tween.enabled = true;
        tween.from = new Vector3(191f, 206, 0f);
        tween.to = new Vector3(-183, 206, 0f);
        tween.duration = 0.5f;
        // Play(true) runs from x 191 to x -183 and Play(false) runs back, so alternating m_is
        // alternates the slide.
        tween.Play(m_is);
    }

    public void Task()
    {
        m_taskButton.isEnabled = false;
        m_taskButtonExtend.Disabled();
        m_task.SetActive(true);
        m_teamButton.isEnabled = true;
        m_teamButtonExtend.Normal();
        m_team.gameObject.SetActive(false);
    }

    public void Team()
    {
        m_taskButton.isEnabled = true;
        m_taskButtonExtend.Normal();
        m_task.SetActive(false);
        m_targetButton.isEnabled = true;
        m_targetButtonExtend.Normal();
        m_target.SetActive(false);
        m_teamButton.isEnabled = false;
        m_teamButtonExtend.Disabled();
        m_team.gameObject.SetActive(true);
        m_team.Enable();
    }

    public void Target()
    {
        m_targetButton.isEnabled = false;
        m_targetButtonExtend.Disabled();
        m_target.SetActive(true);
        m_teamButton.isEnabled = true;
        m_teamButtonExtend.Normal();
        m_team.gameObject.SetActive(false);
    }

    private void MissionPartyOpen()
    {
        Task();
        // Calling the toggle again with the saved sender flips m_is back to false and plays the
        // tween in reverse.
        if (m_is)
        {
            if (mSender != null)
            {
                OpenBtnCallBackHandler(mSender);
            }

        }
    }

    public void OpenTaskPanel()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // UITask opens inside the callback handed to the BottomBtns event, so it opens only when
        // that event's listener invokes it.
        SingleInstance<UIEventManager>.instance.OnEvent<bool , Action>(UIEventEnum.BottomBtns , true , () =>
        {
            SingleInstance<UIManager>.instance.OpenUI<UITask>(PanelShowStyle.Nomal);
        });
    }
}
