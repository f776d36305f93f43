/*
 * Toggle button for a voice room: in WaitGo it shows the join control and a click asks the voice
 * interface to join, and in WaitExit it shows the exit control and a click asks to leave.
 * ButtonOnClick does not set the state itself; only join and leave results from UI events or the
 * SDK do, and SDK successes also post a chat message. The static IsGo lets other code ask whether
 * the player is in the room.
 */
using UnityEngine;
using GameSpace;

public class VoiceRoom : MonoBehaviour 
{
	[SerializeField] GameObject m_go;
	[SerializeField] GameObject m_exit;
	[SerializeField] State m_state = VoiceRoom.State.WaitGo;

	/// <summary>
	/// Set in Awake; Unity's overloaded null check makes IsGo return false once this instance has
	/// been destroyed.
	/// </summary>
	static VoiceRoom m_voiceRoom;

	enum State
	{
		WaitGo, 		// 等待进入
		WaitExit, 		// 等待退出
	}

	public static bool IsGo()
	{
		return m_voiceRoom != null && m_voiceRoom.m_state == VoiceRoom.State.WaitExit;
	}

	private void Awake()
	{
		UIEventManager.instance.AddEvent<bool>(UIEventEnum.Social_Voice_Room_Go_Result, GoResult);
		UIEventManager.instance.AddEvent<bool>(UIEventEnum.Social_Voice_Room_Exit_Result, ExitResult);
		GameEventManager.instance.AddEvent<bool>(GameEventEnum.JoinVoiceRoom, SDKGoResult);
		GameEventManager.instance.AddEvent<bool>(GameEventEnum.LeaveVoiceRoom, SDKExitResult);

		// Syncs the shown control with the serialized starting state, because SetState only
		// refreshes on a change.
		UpdateState();
		m_voiceRoom = this;
	}
	private void OnDestroy()
	{
		UIEventManager.instance.RemoveEvent<bool>(UIEventEnum.Social_Voice_Room_Go_Result, GoResult);
		UIEventManager.instance.RemoveEvent<bool>(UIEventEnum.Social_Voice_Room_Exit_Result, ExitResult);
		GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.JoinVoiceRoom, SDKGoResult);
		GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.LeaveVoiceRoom, SDKExitResult);
	}

	public void ButtonOnClick()
	{
		switch(m_state)
		{
		case VoiceRoom.State.WaitGo: VoiceChatInterface.instance.JoinRoomByListener();break;
		case VoiceRoom.State.WaitExit: VoiceChatInterface.instance.LeaveVoiceRoom();break;
		}
	}

	private void SetState(State state)
	{
		if(m_state != state)
		{
			m_state = state;
			UpdateState();
		}
	}
	private void UpdateState()
	{
		switch(m_state)
		{
		case VoiceRoom.State.WaitGo:
			m_go.SetActive(true);
			m_exit.SetActive(false);
			break;
		case VoiceRoom.State.WaitExit:
			m_go.SetActive(false);
			m_exit.SetActive(true);
			break;
		}
	}

	private void SDKGoResult(bool result)
	{
		GoResult(result);
		if(result)
		{
			UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(906519));
		}
	}
	private void SDKExitResult(bool result)
	{
		ExitResult(result);
		if(result)
		{
			UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(906520));
		}
	}
	/// <summary>
	/// A failed join returns to WaitGo and a failed leave stays in WaitExit, so the control matches
	/// the state from before the attempt.
	/// </summary>
	private void GoResult(bool result)
	{
		if(result)
		{
			SetState(VoiceRoom.State.WaitExit);
		}
		else
		{
			SetState(VoiceRoom.State.WaitGo);
		}
	}
	private void ExitResult(bool result)
	{
		if(result)
		{
			SetState(VoiceRoom.State.WaitGo);
		}
		else
		{
			SetState(VoiceRoom.State.WaitExit);
		}
	}
}
