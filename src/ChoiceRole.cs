/*
 * Drives the role-selection screen: it listens for login broadcasts to fill the role slots from
 * ChoiceRoleData, shows a 3D model and a career description for the chosen slot, and handles the
 * back, enter and delete buttons. The selected slot (m_item) and its spawned model (m_player) are
 * shared by every handler. Entering the game takes two steps: IntoOnClick starts the scene
 * animation and hides this object, and only when the scene reports the animation is over does
 * SendIntoGame send the enter request for the slot still held in m_item.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityCommon;

public class ChoiceRole : MonoBehaviour 
{
	/// <summary>
	/// Slot order matches ChoiceRoleData indices; Init puts stored role i into slot i, so there
	/// must be at least as many slots as stored roles.
	/// </summary>
	[SerializeField] RoleItem[] m_items;
	/// <summary>
	/// Indexed by career as Description uses it: 0 warrior, 1 master, 2 taoist; at least three
	/// entries are needed.
	/// </summary>
	[SerializeField] GameObject[] m_descriptions;
	[SerializeField] Animation m_animation;

	/// <summary>
	/// Currently selected slot; null until a slot is clicked, and reset to null by Init.
	/// </summary>
	RoleItem m_item;
	/// <summary>
	/// Model of the selected role; it is created through GameUnitCreater, so it is destroyed
	/// explicitly when the selection changes, on hide, on delete and on destroy.
	/// </summary>
	BestPlayer m_player;

	private void Awake()
	{
		// Subscriptions are removed only in OnDestroy, not on deactivation, so SendIntoGame stays
		// registered after IntoOnClick deactivates this object.
		UILoginBroadcastEvent.instance.AddEvent(LoginBroadcast.Choie_Init, Init);
		UILoginBroadcastEvent.instance.AddEvent<RoleItem>(LoginBroadcast.Choie_RoleClick, ChoieRole);
		UILoginBroadcastEvent.instance.AddEvent(LoginBroadcast.Choie_DeleteSuccess, DeleteSuccess);
		Scene.SceneEventManager.instance.AddEvent(Scene.SceneEventEnum.SceneChoiceRole_Animation_Over, SendIntoGame);
		UILoginBroadcastEvent.instance.AddEvent(LoginBroadcast.Choie_Hide, Hide);
	}
	private void OnDestroy()
	{
		UILoginBroadcastEvent.instance.RemoveEvent(LoginBroadcast.Choie_Init, Init);
		UILoginBroadcastEvent.instance.RemoveEvent<RoleItem>(LoginBroadcast.Choie_RoleClick, ChoieRole);
		UILoginBroadcastEvent.instance.RemoveEvent(LoginBroadcast.Choie_DeleteSuccess, DeleteSuccess);
		Scene.SceneEventManager.instance.RemoveEvent(Scene.SceneEventEnum.SceneChoiceRole_Animation_Over, SendIntoGame);
		UILoginBroadcastEvent.instance.RemoveEvent(LoginBroadcast.Choie_Hide, Hide);

		if(m_player != null)
		{
			GameObject.Destroy(m_player.gameObject);
		}
	}

	//初始化，在断线重连时可以被触发
	private void Init()
	{
		// Animators stay off while choosing; IntoOnClick turns them back on.
		UIEventManager.instance.OnEvent(UIEventEnum.AnimatorEnabled, false);
		for(int i = 0; i < m_items.Length; i++)
		{
			// Get returns null past the last stored role, so the remaining slots become empty
			// create-role slots.
			RoleItemData data = ChoiceRoleData.instance.Get(i);
			m_items[i].Init(data);
		}
		if(m_player != null)
		{
			GameObject.Destroy(m_player.gameObject);
			m_player = null;
		}
		// Clearing the selection before the simulated click keeps ChoieRole from resetting a stale
		// slot.
		m_item = null;
		if(ChoiceRoleData.instance.Count > 0)
		{
			// IsCreate is one-shot: right after a role is added it is true and the newest slot is
			// picked (three roles gives index 2); any later Init picks slot 0.
			int index = ChoiceRoleData.instance.IsCreate() ? ChoiceRoleData.instance.Count - 1 : 0;
			// Selects through the same broadcast a user click sends, so ChoieRole builds the model
			// and description.
			m_items[index].ButtonOnClick();
		}
		else
		{
			// With no roles at all every description is hidden and no slot is selected.
			Description(false, 0);
		}
	}
	private void Hide()
	{
		if(m_player != null)
		{
			GameObject.Destroy(m_player.gameObject);
		}
	}

	/// <summary>
	/// Handles a slot click. The previous slot gets its normal look back and its model is removed;
	/// the new slot is shown disabled so it cannot be clicked again. A slot with role data gets a
	/// freshly created model, always female, plus the matching description.
	/// </summary>
	private void ChoieRole(RoleItem item)
	{
		if(m_item != null)
		{
			m_item.Normal();
			if(m_item.data != null && m_player != null)
			{
				GameObject.Destroy(m_player.gameObject);
			}
		}

		m_item = item;
		if(m_item != null)
		{
			m_item.Disabled();
			if(m_item.data != null)
			{
				m_player = GameUnitCreater.CreateGameUnit<BestPlayer>();
				m_player.Set((CommonEnum.Career_Type)m_item.data.msg.career, CommonEnum.Sex_Type.Female);
				Description(true, (CommonEnum.Career_Type)m_item.data.msg.career);
			}
		}

		// An empty slot means the player chose to create a new role, so the state machine moves to
		// role creation.
		if(m_item.data == null)
		{
			GameStateMachine.instance.NextState(new GS_CreateRole());
		}
	}
	/// <summary>
	/// Hiding clears all descriptions; showing activates only the one for the given career, and a
	/// career outside the three cases changes nothing.
	/// </summary>
	private void Description(bool isShow, CommonEnum.Career_Type type)
	{
		if(!isShow)
		{
			foreach(GameObject go in m_descriptions)
			{
				go.SetActive(isShow);
			}
		}
		else
		{
			switch(type)
			{
			case CommonEnum.Career_Type.Warrior: m_descriptions[0].SetActive(true);m_descriptions[1].SetActive(false);m_descriptions[2].SetActive(false);break;
			case CommonEnum.Career_Type.Master: m_descriptions[0].SetActive(false);m_descriptions[1].SetActive(true);m_descriptions[2].SetActive(false);break;
			case CommonEnum.Career_Type.Taoist: m_descriptions[0].SetActive(false);m_descriptions[1].SetActive(false);m_descriptions[2].SetActive(true);break;
			}
		}
	}

	private void sb(CommonEnum.Career_Type type)
	{
	}
	public void BackOnClick()
	{
		//发送离开地图协议
		ProtoNetWorkMessage.c2gs_leave_game c2gs_leave_game = new ProtoNetWorkMessage.c2gs_leave_game();
		// ImmediatelySend is used before DisConnect so the leave request goes out while the
		// connection is still open.
		MapServer.instance.ImmediatelySend(c2gs_leave_game, ProtoNetWorkMessage.GameCode.cmd_c2gs_leave_game);
		Debug.LogError("Choice return button Send level Game");
		//关闭连接
		MapServer.instance.DisConnect();
		// Session-wide data, characters and particles are cleared so the repeated login starts
		// from an empty state.
		GameGlobalData.instance.Destroy();
		//关闭链接时需要发送一次剩余观察事件
		UGuideData.instance.SendMessage();
		//重新登录 
		NetworkHelper.RepeatLogin();
		CharacterManager.instance.Clear();
		ParticleSystemManager.instance.Remove();
	}
	private void LoginServerConnectSuccess()
	{
		ProtoNetWorkMessage.c2ls_login_test c2ls_login_test = new ProtoNetWorkMessage.c2ls_login_test();
		c2ls_login_test.account = LoginData.instance.account;
		c2ls_login_test.platform_id = 100;
		System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] bytes = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(LoginData.instance.password));
		var sb = new System.Text.StringBuilder();
		foreach(byte _byte in bytes)
		{
			sb.Append(_byte.ToString("x2"));
		}
		c2ls_login_test.sign = sb.ToString();
		c2ls_login_test.device_imei = SystemInfo.deviceUniqueIdentifier;
		c2ls_login_test.screen_size = IOSDevInfo.instance.IDFA;
		c2ls_login_test.channel_id = 1;
		GlobalServer.instance.Send(c2ls_login_test, ProtoNetWorkMessage.GameCode.CMD_C2LS_Login_Test);
		NetworkHelper.OpenHoldOn();
	}
	/// <summary>
	/// With a role selected, hides its model, resets per-role guide and helper state, re-enables
	/// animators and starts the scene animation; the enter request itself waits for SendIntoGame.
	/// Without a role, only a confirm hint is shown.
	/// </summary>
	public void IntoOnClick()
	{
		if(m_item != null && m_item.data != null)
		{
			if(m_player != null)
			{
				m_player.gameObject.SetActive(false);
			}
            //角色登录时数据初始化
            UGuideData.instance.OverGuideDic.Clear();
            UGuideData.instance.FlyGuideNum = 0;
            UGuideData.instance.PayRebate(0, 0);
            Helpers.instance.Destroy();
            EquipIntensifyEffect.instance.Destroy();
			UIEventManager.instance.OnEvent<bool>(UIEventEnum.AnimatorEnabled, true);
			Scene.SceneEventManager.instance.OnEvent(Scene.SceneEventEnum.SceneChoiceRole_Animation_Start);
			// Deactivating hides the screen while the scene animation plays.
			this.gameObject.SetActive(false);
		}
		else
		{
			UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Confirm, Helpers.Language(10122), Helpers.Language(70001), ()=>{
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
			});
		}
	}

	/// <summary>
	/// Runs on SceneChoiceRole_Animation_Over; records the chosen id in ChoiceRoleData.usePlayerId,
	/// sends the enter request and shows the wait indicator.
	/// </summary>
	private void SendIntoGame()
	{
		if(m_item != null && m_item.data != null)
		{
			GameGlobalData.instance.Destroy();
			ProtoNetWorkMessage.c2gs_enter_game c2gs_enter_game = new ProtoNetWorkMessage.c2gs_enter_game();
			c2gs_enter_game.player_id = m_item.data.msg.player_id;
			ChoiceRoleData.instance.usePlayerId = m_item.data.msg.player_id;
			MapServer.instance.Send(c2gs_enter_game, ProtoNetWorkMessage.GameCode.cmd_c2gs_enter_game);
			NetworkHelper.OpenHoldOn();
		}
	}
	public void DeleteOnClick()
	{
		m_animation.Play();

		UICommonHint uiCommonHint = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
		// The confirm callback reads m_item when it is pressed, not when the dialog opened; the
		// first callback only closes the dialog, the second sends the deletion.
		if(m_item != null && m_item.data != null)
		{
			uiCommonHint.SetHint(HintType.ConfirmOrCancel, string.Format(Helpers.Language(10121), m_item.data.msg.name), Helpers.Language(70002), ()=>
			{
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
			}, Helpers.Language(70001), ()=>{
				ProtoNetWorkMessage.c2gs_delete_player c2gs_delete_player = new ProtoNetWorkMessage.c2gs_delete_player();
				c2gs_delete_player.player_id = m_item.data.msg.player_id;
				MapServer.instance.Send(c2gs_delete_player, ProtoNetWorkMessage.GameCode.cmd_c2gs_delete_player);
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				NetworkHelper.OpenHoldOn();
			});
		}
		else
		{
			uiCommonHint.SetHint(HintType.Confirm, Helpers.Language(10120), Helpers.Language(70001), ()=>{
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
			});
		}
	}
	/// <summary>
	/// Runs on the Choie_DeleteSuccess broadcast and only removes the model; the slots are not
	/// rebuilt here.
	/// </summary>
	private void DeleteSuccess()
	{
		if(m_player != null)
		{
			GameObject.Destroy(m_player.gameObject);
		}
	}
}
