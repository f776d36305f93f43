/*
 * Left-side panel in the fairyland copy that switches between a copy-info page and a team page.
 * Start binds the team create, dismiss and info events to m_teamInterFace and opens the info page,
 * and OnDestroy removes the same handlers. Each page method shows its own page, hides the other,
 * and disables the button of the page now shown.
 */
using UnityEngine;
using System.Collections.Generic;
using GameSpace;
using SingleInstance;

public class UIFarylandLeft : MonoBehaviour
{
    [SerializeField]
    private UIButton m_infoButton;
    [SerializeField]
    private GameObject m_info;
    [SerializeField]
    private UIButton m_teamButton;
    [SerializeField]
    private TeamInterFace m_team;
    /// <summary>
    /// The team events go to m_teamInterFace, while the Team tab activates and enables m_team.
    /// </summary>
    public TeamInterFace m_teamInterFace;
    public UICopyFairyInfo m_copyInfo;
    void Start()
    {
        SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Team_Create, m_teamInterFace.Enable);
        SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Team_Dismiss, m_teamInterFace.Disable);
        SingleInstance<GameEventManager>.instance.AddEvent<Dictionary<long, TeamMemberInfo>, long>(GameEventEnum.Team_Info, m_teamInterFace.SetInfo);
        CopyInfo();
    }
    void OnDestroy()
    {       
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Team_Create, m_teamInterFace.Enable);
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Team_Dismiss, m_teamInterFace.Disable);
        SingleInstance<GameEventManager>.instance.RemoveEvent<Dictionary<long, TeamMemberInfo>, long>(GameEventEnum.Team_Info, m_teamInterFace.SetInfo);
    }
    public void CopyInfo()
    {
        // Disabling the current page's button keeps the tab from being clicked again while its
        // page is open.
        m_infoButton.isEnabled = false;
        m_info.SetActive(true);
        m_teamButton.isEnabled = true;
        m_team.gameObject.SetActive(false);
        m_copyInfo.Ref();
    }
    public void Team()
    {
        m_infoButton.isEnabled = true;
        m_info.SetActive(false);
        m_teamButton.isEnabled = false;
        m_team.gameObject.SetActive(true);
        // Enable is called after the object is activated, so the team page is refreshed each time
        // the tab opens.
        m_team.Enable();
    }
}
