/*
 * One entry row in the strengthening guide, driven by a MakeStrongDef. Set fills the icon, name
 * and description and styles the action button by m_openType: type 1 entries depend on a task and
 * an activity, type 2 entries always get the active sprite, and any other type hides the button.
 * Click repeats the same checks. An available type 1 entry closes UIStrong and opens or requests
 * its target UI, while an unavailable one shows a hint. A type 2 entry transfers the player to the
 * def's map position when they hold the required item and level.
 */
using UnityEngine;

public class StrongInfoNode : MonoBehaviour {

    [SerializeField]
    private UISprite m_head;
    [SerializeField]
    private UILabel m_place;
    [SerializeField]
    private UILabel m_info;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_buttonName;
    /// <summary>
    /// Kept by Set so that Click acts on the same def.
    /// </summary>
    private MakeStrongDef m_def;
    [SerializeField]
    private UIButton m_button;
    [SerializeField]
    private UISprite m_buttonSpr;
    [SerializeField]
    private GameObject m_exf;

    public void Set(MakeStrongDef def)
    {
        m_def = def;
        TextureManager.instance.ChangeSpriteByName(m_head, def.m_icon);
        m_name.text = LanguageManager.instance.GetValueById(def.m_name);
        m_info.text = LanguageManager.instance.GetValueById(def.m_info);
        m_button.gameObject.SetActive(true);

        if (def.m_openType == 1)
        {
            m_buttonName.text = LanguageManager.instance.GetValueById(400028);

            // An entry is available when its task is complete or m_taskID is 0, and its activity
            // id is 0 or that activity is in the Open state; Click tests the same conditions.
            if (TaskManager.instance.IsCompleteTask(m_def.m_taskID) || m_def.m_taskID == 0)
            {
                if (m_def.m_activityID == 0 || 
                    (m_def.m_activityID != 0 && ActivityManager.instance.GetActivity(m_def.m_activityID).state == ActivityState_Type.Open))
                {
                    m_buttonSpr.spriteName = "1button_lv";
                }
                else
                {
                    m_buttonSpr.spriteName = "1button_fuhuo";
                }
            }
            else
            {
                m_buttonSpr.spriteName = "1button_fuhuo";
            }

        }
        else if (def.m_openType == 2)
        {
            m_buttonName.text = LanguageManager.instance.GetValueById(400028);
            m_buttonSpr.spriteName = "1button_lv";
        }
        else
        {
            m_button.gameObject.SetActive(false);
        }

        // m_exf is shown only for these two target UI names.
        m_exf.SetActive(def.m_uIName.Equals("UIActionHouse") || def.m_uIName.Equals("UIVipPrepaid"));
    }

    public void Click()
    {
        if (m_def.m_openType == 1)
        {
            if (TaskManager.instance.IsCompleteTask(m_def.m_taskID) || m_def.m_taskID == 0)
            {
                if (m_def.m_activityID == 0 ||
                    (m_def.m_activityID != 0 && ActivityManager.instance.GetActivity(m_def.m_activityID).state == ActivityState_Type.Open))
                {
                    // UIStrong is closed before any of the branches below runs.
                    UIManager.instance.CloseUI<UIStrong>();
                    IUIPanel ui = null;
                    // The discount and pay-list targets send a server request instead of opening a
                    // panel here.
                    if (m_def.m_uIName == "UIDicsount")
                    {
                        ProtoNetWorkMessage.c2gs_discount_shop_op op = new ProtoNetWorkMessage.c2gs_discount_shop_op();
                        op.type = 1;
                        MapServer.instance.Send(op,ProtoNetWorkMessage.GameCode.cmd_c2gs_discount_shop_op);
                    }
                    else if (m_def.m_uIName.Equals("UIForge") || m_def.m_uIName.Equals("UITask") || m_def.m_uIName.Equals("UIWing")
                        || m_def.m_uIName.Equals("UIGuild"))
                    {
                        // These four targets open with the centered scale style; any other name
                        // opens with the normal style.
                        ui = UIManager.instance.OpenUI(m_def.m_uIName, PanelShowStyle.CenterScaleBigNomal);
                    }
                    else if (m_def.m_uIName.Equals("UIVipPrepaid"))
                    {
                        ProtoNetWorkMessage.c2gs_get_pay_list op = new ProtoNetWorkMessage.c2gs_get_pay_list();
                        MapServer.instance.Send(op, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_pay_list);
                    }
                    else
                    {
                        ui = UIManager.instance.OpenUI(m_def.m_uIName, PanelShowStyle.Nomal);
                    }
                    // The def's command is forwarded only when a panel was returned and the
                    // command is non-empty; a null panel logs a configuration error.
                    if (ui != null)
                    {
                        if (!string.IsNullOrEmpty(m_def.m_command))
                        {
                            ui.SetCommand(m_def.m_command);
                        }
                    }
                    else
                    {
                        UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.ClientNet, "策划UI名字配置错误");
                    }
                    return;
                }
            }
            // Reached only when the entry is unavailable. An unfinished task puts the task name
            // into the hint, and a def whose TaskDef is missing shows nothing. Otherwise the
            // activity was not open, so a generic hint is shown.
            if (!TaskManager.instance.IsCompleteTask(m_def.m_taskID) && m_def.m_taskID != 0)
            {
                TaskDef taskDef = TaskDefManager.instance.GetDataByID(m_def.m_taskID);
                if (taskDef == null)
                {
                    return;
                }
                string taskName = LanguageManager.instance.GetValueById(taskDef.m_taskName);
                string mesStr = LanguageManager.instance.GetValueById(70299);
                UIHelper.ShowHintOnlyOK(string.Format(mesStr, taskName));
            }
            else
            {
                UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(70352));
            }

        }
        else if (m_def.m_openType == 2)
        {
            // Type 2 entries need at least one of item 40000004 in the package before any transfer
            // is attempted.
            int mapNum = GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(40000004);
            if (mapNum == 0)//没有地图
            {
                string title = LanguageManager.instance.GetValueById(10061);
                string content = LanguageManager.instance.GetValueById(70001);
                string mall = LanguageManager.instance.GetValueById(70002);
                // The hint's second button closes the hint and opens the mall; the first button
                // only closes it.
                UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.Type_40, title, mall, delegate 
                    {
                        UIManager.instance.CloseUI<UICommonHint>();
                    }, Helpers.instance.GetLanguageString(950062), delegate
                    {
                        UIManager.instance.CloseUI<UICommonHint>();
                        UIManager.instance.OpenUI<UIMall>();
                    });
            }
            else
            {
                // Auto path-finding stops, and a running move state gets Teleport called, before
                // the level check, so the character is halted even when the transfer is refused.
                RoleAutoAction.AutoRealize.instance.StopFindWay();
                CharacterState<CharacterStateType, MainCharacterController> state = MainCharacter.instance.m_control.m_fsmMachine.GetState();
                if (state.KindOf(CharacterStateType.MOVE_STATE))
                {
                    MainCharacterMoveState moveState = state as MainCharacterMoveState;
                    moveState.Teleport();
                }
                // A player below the map's m_minLevel gets a message showing that level, and
                // UIStrong closes without sending anything.
                if (Helpers.playerInfo.m_level < MapDefManager.instance.GetDataByID(m_def.m_mapID).m_minLevel)
                {
                    UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(940601),
                        MapDefManager.instance.GetDataByID(m_def.m_mapID).m_minLevel));
                    UIManager.instance.CloseUI<UIStrong>();
                    return;
                }
                ProtoNetWorkMessage.c2gs_pre_transfer_shoes mes = new ProtoNetWorkMessage.c2gs_pre_transfer_shoes();
                mes.map_data_id = m_def.m_mapID;
                int x, y, z;
                // The config values m_posX and m_posY become the x and z of a ground-plane
                // position with y set to 0, which C2S converts into the integer coordinates that
                // are sent.
                Vector3 pos = new Vector3(m_def.m_posX * 1.0f, 0.0f, m_def.m_posY * 1.0f);
                Vector3SCChange.C2S(pos, out x, out y, out z);
                mes.x = x;
                mes.y = y;
                mes.z = z;
                mes.use_type = 6;
                mes.use_id = 0;
                // UIStrong closes and the sound plays right after the request is sent, without
                // waiting for a reply.
                MapServer.instance.Send(mes, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_transfer_shoes);
                UIManager.instance.CloseUI<UIStrong>();
                AudioPlayHelper.PlaySFX(4032);
            }
        }
    }
}
