/*
 * Runs the rate-the-game panel: it shows fixed texts and the reward props from CommentManager,
 * plus a single button whose label and action follow CommentManager.commentType. Pressing it while
 * waiting for a comment opens the comment URL and reports type 2 to the server; while waiting for
 * a reward it checks bag space and requests type 3. The button is disabled after sending and
 * enabled again when CommentShow or CommentStateChange runs StateChange.
 */
using UnityEngine;
using System.Collections.Generic;

public class Comment : MonoBehaviour 
{
	[SerializeField] UILabel 				m_title;
	[SerializeField] UILabel				m_bloodSlogan_A;
	[SerializeField] UILabel				m_bloodSlogan_B;
	[SerializeField] UILabel				m_content;
	[SerializeField] UIGrid					m_grid;
	/// <summary>
	/// Fixed slots; Start fills as many as there are rewards and resets the rest.
	/// </summary>
	[SerializeField] List<Prop>				m_reward;
	[SerializeField] UILabel				m_buttonText;
	[SerializeField] UIButton				m_button;

	private void Awake()
	{
		UIEventManager.instance.AddEvent(UIEventEnum.CommentShow, Refresh);
		UIEventManager.instance.AddEvent(UIEventEnum.CommentStateChange, StateChange);
	}
	private void Start()
	{
		m_title.text = Helpers.Language(320938);
		m_content.text = Helpers.Language(920401);
		m_bloodSlogan_A.text = Helpers.Language(80000080);
		m_bloodSlogan_B.text = Helpers.Language(80000081);
		List<PropData> reward = CommentManager.instance.prop;
		// Four slots and two rewards fill slots 0 and 1 and reset slots 2 and 3.
		for(int i = 0; i < m_reward.Count; i++)
		{
			if(i < reward.Count)
			{
				m_reward[i].Set(reward[i]);
			}
			else
			{
				m_reward[i].Reset();
			}
		}
        // Asks the grid to lay out the slots again after their contents changed.
        m_grid.repositionNow = true;
	}
	private void OnDestroy()
	{
		UIEventManager.instance.RemoveEvent(UIEventEnum.CommentShow, Refresh);
		UIEventManager.instance.RemoveEvent(UIEventEnum.CommentStateChange, StateChange);
	}

	private void Refresh()
	{
		StateChange();
	}

	private void StateChange()
	{
		// Skipped while the panel is inactive; Show raises CommentShow again, so the label catches
		// up then.
		if(gameObject.activeInHierarchy)
		{
			switch(CommentManager.instance.commentType)
			{
			case Comment_Type.WaitComment: m_buttonText.text = Helpers.Language(920531); break;
			case Comment_Type.WaitGetReward: m_buttonText.text = Helpers.Language(80034); break;
			// Once the reward has been taken the panel closes itself.
			case Comment_Type.YetGetReward: UIManager.instance.CloseUI<UIComment>(PanelShowStyle.Nomal); break;
			}
			m_button.isEnabled = true;
		}
	}

	public void ButtonOnClick()
	{
		ProtoNetWorkMessage.c2gs_query_or_set_comment c2gs_query_or_set_comment;
		switch(CommentManager.instance.commentType)
		{
		case Comment_Type.WaitComment: 
			Application.OpenURL(CommentManager.instance.commentURL);
			c2gs_query_or_set_comment = new ProtoNetWorkMessage.c2gs_query_or_set_comment();
			c2gs_query_or_set_comment.type = 2;
			c2gs_query_or_set_comment.issueStr = Define.IssueName;
			c2gs_query_or_set_comment.version = Define.ClientVersion;
			MapServer.instance.Send(c2gs_query_or_set_comment, ProtoNetWorkMessage.GameCode.cmd_c2gs_query_or_set_comment);
			m_button.isEnabled = false;
			break;
		case Comment_Type.WaitGetReward:
			// No request is sent when BagIsFull reports the bag cannot take the reward props, and
			// the button stays enabled.
			if(!Helpers.BagIsFull(CommentManager.instance.prop, true))
			{
                c2gs_query_or_set_comment = new ProtoNetWorkMessage.c2gs_query_or_set_comment();
				c2gs_query_or_set_comment.type = 3;
				c2gs_query_or_set_comment.issueStr = Define.IssueName;
				c2gs_query_or_set_comment.version = Define.ClientVersion;
				MapServer.instance.Send(c2gs_query_or_set_comment, ProtoNetWorkMessage.GameCode.cmd_c2gs_query_or_set_comment);
				m_button.isEnabled = false;
			}
			break;
		}
	}

	public void ExitOnClick()
	{
		UIManager.instance.CloseUI<UIComment>(PanelShowStyle.Nomal);
	}
}
