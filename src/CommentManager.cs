/*
 * Singleton holding the comment state, the comment URL and the reward props, which the constructor
 * parses once from the global comment award setting.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommentManager : SingleInstance.SingleInstance<CommentManager> 
{
	Comment_Type 						m_commentType;
	List<PropData> 						m_prop;
	string								 m_commentURL = string.Empty;

	public CommentManager()
	{
		m_prop = new List<PropData>();
		// Entries are split on ';' and fields on ','; each needs three integers, so "1001,5,1"
		// gives PropData(1001, 5, true). Empty entries, such as after a trailing ';', are skipped;
		// missing or non-numeric fields throw.
		string[] str = Helpers.globalVariable.m_commentAward.Split(';');
		for(int i = 0; i < str.Length; i++)
		{
			if(!string.IsNullOrEmpty(str[i]))
			{
				string[] _str = str[i].Split(',');
				PropData data = new PropData(int.Parse(_str[0]), int.Parse(_str[1]), int.Parse(_str[2]) == 1);
				m_prop.Add(data);
			}
		}
	}

	public Comment_Type commentType
	{
		get
		{
			return m_commentType;
		}
	}
	public string commentURL
	{
		get
		{
			return m_commentURL;
		}
		set
		{
			m_commentURL = value;
		}
	}
	public List<PropData> prop
	{
		get
		{
			return m_prop;
		}
	}

	public void SetCommentType(Comment_Type commentType)
	{
		m_commentType = commentType;
	}
}
