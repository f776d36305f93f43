/*
 * Shows a comment entry button only while the comment state is something other than YetGetReward,
 * and opens the UIComment panel when it is clicked.
 */
using UnityEngine;
using SingleInstance;

public class CommentButton : MonoBehaviour {

    [SerializeField]
    private UITable m_grid; 

	// Use this for initialization
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CommentCheck, CommentCheck);
       
    }
	void Start () 
    {
        // Start first forces YetGetReward and fires CommentCheck, so the button hides until
        // CommentCheck fires with another state; it then queries the server with type 1 plus the
        // issue name and client version.
        SingleInstance<CommentManager>.instance.SetCommentType(Comment_Type.YetGetReward);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CommentCheck);
        ProtoNetWorkMessage.c2gs_query_or_set_comment c2gs_cmgs = new ProtoNetWorkMessage.c2gs_query_or_set_comment();
        c2gs_cmgs.type = 1;
        c2gs_cmgs.issueStr = Define.IssueName;
        c2gs_cmgs.version = Define.ClientVersion;
        SingleInstance<MapServer>.instance.Send(c2gs_cmgs, ProtoNetWorkMessage.GameCode.cmd_c2gs_query_or_set_comment);
	}

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CommentCheck, CommentCheck);
    }

    private void CommentCheck()
    { 
        gameObject.SetActive(SingleInstance<CommentManager>.instance.commentType != Comment_Type.YetGetReward);
        m_grid.repositionNow = true;
    }

    public void ButtonOnClick()
    {
        SingleInstance<UIManager>.instance.OpenUI<UIComment>(PanelShowStyle.Nomal);
    }
}
