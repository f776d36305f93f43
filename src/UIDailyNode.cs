/*
 * One daily goal row. Set fills the name, progress, liveness and icon, then shows either a
 * finished label or an action button. Click branches on the open type. Type 1 opens the configured
 * panel with an optional command once any prerequisite task is complete, and otherwise names the
 * task in a hint. Type 2 teleports to the goal's map position, first offering the mall when the
 * needed item is not held.
 */
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class UIDailyNode : MonoBehaviour {
	[SerializeField]
	private UILabel m_name;

	[SerializeField]
	private UILabel m_liveness;

	[SerializeField]
	private UILabel m_count;

	[SerializeField]
	private UILabel m_state;

	[SerializeField]
	private UISprite m_head;

	[SerializeField]
	private ScaleButton m_button;

	private DailyInfoData m_data;

	public void Set(DailyInfoData data)
	{
		m_data = data;

		m_name.text = LanguageManager.instance.GetValueById(data.m_def.m_name);
		m_count.text = string.Format(LanguageManager.instance.GetValueById(900371),UIHelper.MoneyTransform(data.m_doneCount, true),UIHelper.MoneyTransform(data.m_def.m_goal_cnt, true));
		m_liveness.text = string.Format(LanguageManager.instance.GetValueById(900370), data.m_def.m_liveness);
		m_head.spriteName = data.m_def.m_head;

		// A met goal shows the goal count for both numbers, so 7 done of 5 shows 5 and 5.
		if (data.m_doneCount >= data.m_def.m_goal_cnt)
		{
            m_count.text = string.Format(LanguageManager.instance.GetValueById(900371), UIHelper.MoneyTransform(data.m_def.m_goal_cnt, true), UIHelper.MoneyTransform(data.m_def.m_goal_cnt, true));
            //是否已经完成
            m_button.gameObject.SetActive(false);
			m_state.gameObject.SetActive(true);

			//已完成
			m_state.text = Helpers.instance.GetLanguageString(950061);
		}
		else
		{
			m_button.gameObject.SetActive(true);
			m_state.gameObject.SetActive(false);
            // A task id of 0 leaves the button's look unchanged. Otherwise NormalState follows a
            // completed task and ClickState an unfinished one. Open type 0 hides the button.
            if (data.m_def.m_taskID != 0)
            {
                if (TaskManager.instance.IsCompleteTask(data.m_def.m_taskID))
                {
                    m_button.NormalState();
                }
                else
                {
                    m_button.ClickState();
                }
            }
			if (data.m_def.m_openType == 0)
			{
				m_button.gameObject.SetActive(false);
			}

        }
	}

	public void Click()
	{
		if (m_data.m_def.m_openType == 1)
		{
			m_button.gameObject.SetActive(true);
			// The daily panel closes before the target opens; a null panel is only logged.
			if (m_data.m_def.m_taskID == 0 || TaskManager.instance.IsCompleteTask(m_data.m_def.m_taskID))
			{
				UIManager.instance.CloseUI<UIDaily>();
				IUIPanel panel = UIManager.instance.OpenUI(m_data.m_def.m_uiName, PanelShowStyle.CenterScaleBigNomal);
				if (panel != null)
				{
					if (!string.IsNullOrEmpty(m_data.m_def.m_command))
					{
						panel.SetCommand(m_data.m_def.m_command);
					}
				}
				else
				{
					UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.UI, "策划UI名字配置错误");
				}
			}
			else
			{
				TaskDef def = TaskDefManager.instance.GetDataByID(m_data.m_def.m_taskID);
				if (def == null)
				{
					return;
				}
				string name = LanguageManager.instance.GetValueById(def.m_taskName);
				string str = LanguageManager.instance.GetValueById(70299);
				UIHelper.ShowHintOnlyOK(string.Format(str, name));
            }
		}
		else if (m_data.m_def.m_openType == 2)
		{
            //传送鞋
            m_button.gameObject.SetActive(true);
            int num = GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(40000004);
            // With none of that item held, a hint opens instead of teleporting. One button only
            // closes it, and the other also opens the mall.
            if (num == 0)
            {
                //弹出是否购买传送鞋
                string message = LanguageManager.instance.GetValueById(10061);
                string cancel = LanguageManager.instance.GetValueById(70001);
                string ok = LanguageManager.instance.GetValueById(70002);
                
                UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_Max,
                            message, ok, delegate ()
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            }, Helpers.instance.GetLanguageString(950062), delegate ()
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                                UIManager.instance.OpenUI<UIMall>(PanelShowStyle.Nomal);
                            });
                return;
            }

            // Pathing stops and a move state teleports before the level check, so both happen even
            // when the transfer is then refused.
            RoleAutoAction.AutoRealize.instance.StopFindWay();
			CharacterState<CharacterStateType, MainCharacterController> fsmState = MainCharacter.instance.m_control.m_fsmMachine.GetState();
			if (fsmState.KindOf(CharacterStateType.MOVE_STATE))
			{
				MainCharacterMoveState movestate = (fsmState as MainCharacterMoveState);
				movestate.Teleport();
			}

            // A player below the map's minimum level gets a message with that level, and the panel
            // closes without sending.
            if (Helpers.playerInfo.m_level < MapDefManager.instance.GetDataByID(m_data.m_def.m_mapID).m_minLevel)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(940601), MapDefManager.instance.GetDataByID(m_data.m_def.m_mapID).m_minLevel));
                UIManager.instance.CloseUI<UIDaily>();
                return;
            }
            c2gs_pre_transfer_shoes msg = new c2gs_pre_transfer_shoes();
			msg.map_data_id = m_data.m_def.m_mapID;
			int x;
			int y;
			int z;
			// m_posY goes on the z axis with y at 0. C2S then converts the point to the integer
			// coordinates the request carries.
			Vector3 localPosition = new Vector3(m_data.m_def.m_posX * 1f, 0, m_data.m_def.m_posY * 1f);
			Vector3SCChange.C2S(localPosition, out x, out y, out z);
			msg.x = x;
			msg.y = y;
			msg.z = z;
			msg.use_type = 6;
			msg.use_id = 0;
			MapServer.instance.Send(msg, GameCode.cmd_c2gs_pre_transfer_shoes);
			UIManager.instance.CloseUI<UIDaily>();
            AudioPlayHelper.PlaySFX(4032);


        }
    }
}
