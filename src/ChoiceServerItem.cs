/*
 * Two pooled list entries for the server-choice screen: ServerAreaItem holds one area's server
 * list and ServerItem holds one server. Init fills and shows an entry, Reset hides it, and Normal
 * and Disabled switch its look. Each ButtonOnClick broadcasts the entry itself so ChoiceServer can
 * react.
 */
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;

public class ServerAreaItem : MonoBehaviour
{
	#region Define & Structs
	#endregion
	
	#region Public Vars
	public List<ServerData> data { get { return m_data; } }
	#endregion
	
	#region Private Vars
	[SerializeField]
	private UIButton m_button;
	[SerializeField]
	private GameObject m_spriteNormal;
	[SerializeField]
	private GameObject m_spriteDisabled;
	[SerializeField]
	private GameObject m_chain;
	[SerializeField]
	private UILabel m_name;

	private List<ServerData> m_data;
	#endregion

	#region Built-in
	#endregion
	
	#region Public Func
	public void Init(int index, string name, List<ServerData> data)
	{
		m_data = data;

		m_name.text = name;
		// Every area except the one at index 0 shows m_chain.
		m_chain.SetActive(index > 0);

		Normal();
		gameObject.SetActive(true);
	}
	
	public void Reset()
	{
		gameObject.SetActive(false);
	}

	public void Normal()
	{
		m_button.isEnabled = true;
		m_spriteNormal.SetActive(true);
		m_spriteDisabled.SetActive(false);
	}

	public void Disabled()
	{
		// The selected area's button is switched off so it cannot be clicked again while selected.
		m_button.isEnabled = false;
		m_spriteNormal.SetActive(false);
		m_spriteDisabled.SetActive(true);
	}

	public void ButtonOnClick()
	{
		SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.ChoiceServer_Area, this);
	}
	#endregion
	
	#region Private Func
	#endregion
}

public class ServerItem : MonoBehaviour
{
	#region Define & Structs
	#endregion
	
	#region Public Vars
	public ServerData data { get { return m_data; } }
	#endregion
	
	#region Private Vars
	[SerializeField]
	private UIButton		m_button;
	[SerializeField]
	private GameObject	m_spriteNormal;
	[SerializeField]
	private GameObject	m_spriteDisabled;
	[SerializeField]
	private UILabel		m_code;
	[SerializeField]
	private UILabel		m_name;
	[SerializeField]
	private UILabel		m_level;
	[SerializeField]
	private UISprite		m_normal;
	[SerializeField]
	private UISprite		m_diabled;

	private ServerData	m_data;
	#endregion

	#region Built-in
	#endregion

	#region Public Func
	public void Init(ServerData data)
	{
		m_data = data;

		// With null data the entry is still shown and keeps the texts from its last use.
		if (m_data != null)
		{
			// Names are split on ',' or ';' into a code and a name, so "12;Dawn" gives code "12"
			// and name "Dawn"; a name with no separator gets an empty code.
			string[] split = data.name.Split(new char[] { ',', ';' });
			if (split.Length == 1)
				split = new string[2] { string.Empty, data.name };
			// State 100 disables the button and every other state leaves it enabled. States 10 and
			// 1000 use the same code format, and unlisted states show the code without a format.
			switch (data.state)
			{
				case 0: { m_code.text = string.Format(Helpers.Language(930105), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.isEnabled = true; break; }
				case 1: { m_code.text = string.Format(Helpers.Language(930106), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.isEnabled = true; break; }
				case 10: { m_code.text = string.Format(Helpers.Language(930107), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.isEnabled = true; break; }
				case 100: { m_code.text = string.Format(Helpers.Language(930108), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.isEnabled = false; break; }
				case 1000: { m_code.text = string.Format(Helpers.Language(930107), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.isEnabled = true; break; }
				default: { m_code.text = split[0]; m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.isEnabled = true; break; }
			}
			// A level of zero or below clears the label.
			m_level.text = data.level > 0 ? string.Format(Helpers.Language(10113), data.level) : string.Empty;
		}
		// Normal runs first so a reused entry that was highlighted loses the highlight before the
		// current choice is checked.
		Normal();
		gameObject.SetActive(true);

		// Reads data.id only when data is set, and choiceServer must be set before Init is
		// called.
		if (data != null && SingleInstance<ServerDataManager>.instance.choiceServer.id == data.id)
			Disabled();
	}

	public void Reset()
	{
		gameObject.SetActive(false);
	}

	public void Normal()
	{
		m_button.normalSprite = m_normal.spriteName;
		m_spriteNormal.SetActive(true);
		m_spriteDisabled.SetActive(false);
	}

	public void Disabled()
	{
		// Unlike ServerAreaItem, the chosen server only swaps the button's normal sprite and stays
		// clickable.
		m_button.normalSprite = m_diabled.spriteName;
		m_spriteNormal.SetActive(false);
		m_spriteDisabled.SetActive(true);
	}

	public void ButtonOnClick()
	{
		SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.ChoiceServer_Server, this);
	}
	#endregion

	#region Private Func
	#endregion
}
