/*
 * Holds the account's role list as RoleItemData entries for the selection screen, plus the id of
 * the role being entered and a one-shot flag marking that a role was just created. Init replaces
 * the whole list, for example after reconnecting, Add appends one role and raises the flag, and
 * IsCreate lets ChoiceRole read and clear it in one call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoNetWorkMessage;

public class ChoiceRoleData : SingleInstance.SingleInstance<ChoiceRoleData> 
{
	bool m_isCreate = false;
	List<RoleItemData> m_data = new List<RoleItemData>();
	long m_useKey = -1;
	long m_usePlayerId;
	bool m_b = false;

	public int Count
	{
		get
		{
			return m_data.Count;
		}
	}
	
	public long useKey
	{
		get
		{
			return m_useKey;
		}
		set
		{
			m_useKey = value;
		}
	}
	public long usePlayerId
	{
		get
		{
			return m_usePlayerId;
		}
		set
		{
			m_usePlayerId = value;
		}
	}

	public bool b
    {
        get
        {
            return m_b;
        }
        set
        {
            m_b = value;
        }
    }

	//初始化、全清，在断线重连时可以被触发
	public void Init(IList<user_player_data> data)
	{
		m_data.Clear();
		if(data != null)
		{
			for(int i = 0; i < data.Count; i++)
			{
				RoleItemData _data = new RoleItemData();
				_data.Init(data[i]);
				m_data.Add(_data);
			}
		}
		m_isCreate = false;
	}

	//添加一个角色（创建角色成功后调用）
	public void Add(user_player_data role)
	{
		RoleItemData _data = new RoleItemData();
		_data.Init(role);
		m_data.Add(_data);
		m_isCreate = true;
	}

	public RoleItemData Get(int index)
	{
		// Out-of-range indices return null, which RoleItem shows as an empty create-role slot.
		if(index >= 0 && index < m_data.Count)
		{
			return m_data[index];
		}
		return null;
	}

	public bool IsCreate()
	{
		bool value = m_isCreate;
		m_isCreate = false;
		return value;
	}
}
