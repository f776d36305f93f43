/*
 * Shows one team request and relays the player's choice. Type 1 and other values get different
 * labels and events, and the action button is hidden when isOperate is set.
 */
using UnityEngine;
using SoyEngine.Proto51;
public class UITeamJoinNode : MonoBehaviour
{

    [SerializeField]
    private UILabel m_request;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_requestType;

    [SerializeField]
    private GameObject m_btn;
    private RequestData m_data;
    /// <summary>
    /// Copies of the request's type and id, read by all three click handlers.
    /// </summary>
    private int type;
    private long id;
    void Start()
    {

    }

    /// <summary>
    /// The name is wrapped in underline and color markup, with a different color for type 1. Each
    /// format call fills its first placeholder with an empty string.
    /// </summary>
    public void SetData(RequestData data)
    {
        m_data = data;
        type = data.type;
        id = data.id;
        if (type == 1)
        {
            m_name.text = "[u][09e127]" + m_data.name + "[-][/u]";
            m_request.text = string.Format(Helpers.Language(930318), string.Empty);
            m_requestType.text =Helpers.Language(930312);
        }
        else
        {
            m_name.text = "[u][eec966]" + m_data.name + "[-][/u]";
            m_request.text = string.Format(Helpers.Language(930319), string.Empty);
            m_requestType.text = Helpers.Language(930311);
        }
        if (data.isOperate)
        {
            m_btn.SetActive(false);
        }
        else
        {
            m_btn.SetActive(true);
        }
    }

    /// <summary>
    /// Tests type 2, while the other methods test type 1, so a type of 3 is styled like type 2 but
    /// clicks like type 1. Type 2 sends a rank look for the player; otherwise TeamManager's
    /// m_infoType is set to 1 and the player's team info list is requested.
    /// </summary>
    public void NameOnClick()
    {     
        if (type == 2)
        {
            ProtoNetWorkMessage.c2gs_rank_look rankLook = new ProtoNetWorkMessage.c2gs_rank_look();
            rankLook.player_id = id;
            SingleInstance.SingleInstance<MapServer>.instance.Send(rankLook, ProtoNetWorkMessage.GameCode.cmd_c2gs_rank_look);
        }
        else
        {
            SingleInstance.SingleInstance<TeamManager>.instance.m_infoType = 1;
            ProtoNetWorkMessage.c2gs_team_info_list info = new ProtoNetWorkMessage.c2gs_team_info_list();
            info.type = 1;
            info.player_id = id;
            SingleInstance.SingleInstance<MapServer>.instance.Send(info, ProtoNetWorkMessage.GameCode.cmd_c2gs_team_info_list);
        }
    }

    /// <summary>
    /// Raises the invite or join agree event with the stored id; RefuseBtnCallBack mirrors it with
    /// the refuse events.
    /// </summary>
    public void AgreeBtnCallBack()
    {
        if (type == 1)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<long>(UIEventEnum.Agree_Invite, id);
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<long>(UIEventEnum.Agree_Join, id);
        }
    }

    public void RefuseBtnCallBack()
    {
        if (type == 1)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<long>(UIEventEnum.Refuse_Invite, id);
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<long>(UIEventEnum.Refuse_Join, id);
        }

    }
}
