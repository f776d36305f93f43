/*
 * Shows one team row with its name and member count, and raises events carrying the team's members
 * or leader id when it is clicked.
 */
using UnityEngine;

public class UITeamNode : MonoBehaviour {

    [SerializeField]
    private UILabel m_teamName;

    [SerializeField]
    private UILabel m_teamLaderName;
    [SerializeField]
    private UILabel m_teamNum;
    [SerializeField]
    private UIButton m_applyBtn;
    private TeamData m_data;
	void Start () {
	
	}
	
    void OnDestroy()
    {

    }
    /// <summary>
    /// The member count is shown against a fixed 5, so 3 members gives 3/5; the apply button is
    /// re-enabled on every call.
    /// </summary>
    public void SetData(TeamData data)
    {
        m_applyBtn.isEnabled = true;
        m_data = data;
        m_teamName.text = data.name;
        m_teamLaderName.text = data.name;
        m_teamNum.text = data.meberinfos.Count+"/5";
    }

    /// <summary>
    /// Needs SetData to have run first, since m_data is null until then.
    /// </summary>
    public void SeekTeamInfo()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<System.Collections.Generic.List<TeamMemberInfo>,long>(UIEventEnum.Team_NearTeamInfoRef, m_data.meberinfos,m_data.leaderId);
    }

    public void ApplyBtnCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<long>(UIEventEnum.Join_Team,m_data.leaderId);
    }
}
