/*
 * Button that is enabled only while the player has a team. Its state is set in Start, then updated
 * by team create and dismiss events, which are removed in OnDestroy.
 */
using GameSpace;
using SingleInstance;
using UnityEngine;

public class TeamInterFaceButton : UIButton
{
	private void Start()
	{
		if (SingleInstance<TeamManager>.instance.HaveTeam())
		{
			SetState(UIButtonColor.State.Normal, true);
			base.enabled = true;
		}
		else
		{
			SetState(UIButtonColor.State.Disabled, false);
			base.enabled = false;
		}
		SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Team_Create, Enable);
		SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Team_Dismiss, Disable);
	}

	private void Enable()
	{
		// Each handler re-checks HaveTeam, so an event that does not match the current team state
		// leaves the button as it is.
		if (SingleInstance<TeamManager>.instance.HaveTeam())
		{
			SetState(UIButtonColor.State.Normal, true);
			base.enabled = true;
		}
	}

	private void Disable()
	{
		if (!SingleInstance<TeamManager>.instance.HaveTeam())
		{
			SetState(UIButtonColor.State.Disabled, false);
			base.enabled = false;
		}
	}

	private void OnDestroy()
	{
		SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Team_Create, Enable);
		SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Team_Dismiss, Disable);
	}
}
