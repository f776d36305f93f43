/*
 * Drives the role creation screen through UILoginBroadcastEvent. Create_Init resets every career
 * entry, selects the first, picks male and fills a random name into an empty input. Create_Career
 * swaps the selected entry and rebuilds the BestPlayer preview. Create_Hide removes the preview.
 * Career and sex changes refresh the introduction panel. CreateOnClick checks the name against the
 * keyword table and sends the create request with the name, career and sex.
 */
using UnityEngine;
using System;
using UnityCommon;

//创建角色界面
public class CreateRole : MonoBehaviour 
{
	[SerializeField]
	private UIInput m_input;

	[SerializeField]
	private UIButton m_button;

	[SerializeField]
	private GameObject m_warrior;

	[SerializeField]
	private GameObject m_master;

	[SerializeField]
	private GameObject m_taoist;

	[SerializeField]
	private CareerItem[] m_items;

	private CareerItem m_item;

	private BestPlayer m_player;

	private CommonEnum.Sex_Type m_sex = CommonEnum.Sex_Type.Male;


	/// <summary>
	/// Listeners are removed in OnDestroy with the same delegates, and the preview unit is
	/// destroyed there too.
	/// </summary>
	private void Awake()
	{
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.AddEvent(LoginBroadcast.Create_Init, Init);
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.AddEvent<CareerItem>(LoginBroadcast.Create_Career, ChoieCareer);
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.AddEvent(LoginBroadcast.Create_Hide, Hide);
	}

	private void OnDestroy()
	{
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.RemoveEvent(LoginBroadcast.Create_Init, Init);
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.RemoveEvent<CareerItem>(LoginBroadcast.Create_Career, ChoieCareer);
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.RemoveEvent(LoginBroadcast.Create_Hide, Hide);
		if (m_player != null)
		{
			Destroy(m_player.gameObject);
		}
	}

	private void Init()
	{
		//数值初始化
		for (int i = 0; i < m_items.Length; i++)
		{
			m_items[i].Init();
		}

        // With m_item cleared, the next ChoieCareer call skips restoring an old entry and
        // destroying a preview.
        m_item = null;

		//职业选择（战）
        if (m_items.Length > 0)
		{
			m_items[0].ButtonOnClick();
			// SexMenOnClick reads m_item.career, so it must run after the career broadcast has set
			// m_item.
			SexMenOnClick();
		}

		//随机名字
		if (string.IsNullOrEmpty(m_input.value))
		{
			RandomNameOnClick();
		}
	}

	private void Hide()
	{
		if (m_player != null)
		{
			Destroy(m_player.gameObject);
		}
	}

	//职业选择
	private void ChoieCareer(CareerItem item)
	{
		// The previous entry is restored and its preview destroyed. The new entry is then disabled
		// and a BestPlayer is created with the current sex.
		if (m_item != null)
		{
			m_item.Normal();

			if (m_player != null)
			{
				Destroy(m_player.gameObject);
			}
		}

		m_item = item;

		if (m_item != null)
		{
			m_item.Disabled();

			m_player = GameUnitCreater.CreateGameUnit<BestPlayer>();
			m_player.Set(m_item.career, m_sex);
		}

		Introduction(m_item.career, m_sex);
	}

	//性别（男）
	public void SexMenOnClick()
	{
		m_sex = CommonEnum.Sex_Type.Male;

		Introduction(m_item.career, m_sex);
	}

	//性别（女）
	public void SexWomenOnClick()
	{
		m_sex = CommonEnum.Sex_Type.Female;

		Introduction(m_item.career, m_sex);
	}

	//职业简介
	private void Introduction(CommonEnum.Career_Type career, CommonEnum.Sex_Type sex)
	{
		// All three panels are hidden first, so at most one is shown. A career outside the three
		// cases shows none and plays no sound.
		m_warrior.SetActive(false);
		m_master.SetActive(false);
		m_taoist.SetActive(false);

		switch (career)
		{
		case CommonEnum.Career_Type.Warrior:
			m_warrior.SetActive(true);
			AudioPlayHelper.PlaySFX(4008);
			break;
		case CommonEnum.Career_Type.Master:
			m_master.SetActive(true);
			AudioPlayHelper.PlaySFX(4009);
			break;
		case CommonEnum.Career_Type.Taoist:
			m_taoist.SetActive(true);
			AudioPlayHelper.PlaySFX(40010);
			break;
		}
	}

	public void BackOnClick()
	{
		SingleInstance.SingleInstance<GameStateMachine>.instance.NextState(new GS_ChoieRole());
	}

	public void NameChange()
	{
		// Spaces are removed, then the last character is dropped while the NGUIText.StripSymbols
		// length exceeds six. For example, "ab cdefghi" becomes "abcdefghi" and then "abcdef". The
		// trim runs only when characterLimit is above zero.
		m_input.value = m_input.value.Replace(" ", string.Empty);

		while (m_input.characterLimit > 0 && NGUIText.StripSymbols(m_input.value).Length > 6)
		{
			m_input.value = m_input.value.Substring(0, m_input.value.Length - 1);
		}
	}

    public void RandomNameOnClick()
	{
		//随机名字
		string[] familyName = null;
		string[] str1 = null;
		// Language entries 20009 and 20010 are comma-separated lists. Next(0, n) gives an index
		// from 0 to n-1, so one piece of each is joined; "A,B" and "x,y" can give "By".
		string str = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20009);
		if (!string.IsNullOrEmpty(str))
		{
			familyName = str.Split(new char[] { ',' });
		}
		str = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20010);
		if (!string.IsNullOrEmpty(str))
		{
			str1 = str.Split(new char[] { ',' });
		}


		System.Random random = new System.Random();

		if (familyName != null && familyName.Length > 0)
		{
			str = familyName[random.Next(0, familyName.Length)];
		}
		if (str1 != null && str1.Length > 0)
		{
            str += str1[random.Next(0, str1.Length)];
		}

		m_input.value = str;
	}

	public void CreateOnClick()
	{
		// An empty name or one containing any keyword opens a hint instead of sending.
		if (m_input.value.Length > 0)
		{

			foreach (KeywordDef t in SingleInstance.SingleInstance<KeywordDefManager>.instance.data.Values)
			{
				if (m_input.value.Contains(t.m_key))
				{
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_5,
						Helpers.Language(10110), Helpers.Language(70001), delegate ()
						{
							SingleInstance.SingleInstance<UIManager>.instance
								.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        });
                    return;
				}
			}
			
			ProtoNetWorkMessage.c2gs_create_player msg = new ProtoNetWorkMessage.c2gs_create_player();
			msg.name = m_input.value;
			// The request reads m_item.career, so a career must be selected. The hold-on overlay
			// opens after sending.
			msg.career = (int)m_item.career;
			msg.sex = (int)m_sex;
			SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_create_player);
			NetworkHelper.OpenHoldOn();
		}
		else
		{
			SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_5, 
				Helpers.Language(10119), Helpers.Language(70001), delegate()
			{
				SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
			});
		}
	}
}
