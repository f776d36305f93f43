/*
 * Wraps one role's server data, stored as given to Init.
 */
using UnityEngine;
using ProtoNetWorkMessage;

public class RoleItemData 
{
	user_player_data m_msg;

	public user_player_data msg
	{
		get
		{
			return m_msg;
		}
	}

	public void Init(user_player_data msg)
	{
		m_msg = msg;
	}
}
