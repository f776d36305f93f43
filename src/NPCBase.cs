/*
 * An NPC loads its config row from the NPC definition table by config ID on Start, takes the row's
 * body ID as its object name, and requests that body as its clothes. When the clothes finish, it
 * faces a fixed angle from the camera, links its bound display to SetState, and enlarges its
 * collider if it has a league name. A click either starts a gather through a progress bar that
 * sends the gather request when it completes, or selects the NPC and opens the talk panel or the
 * worship flow. SetState pushes the task state to the display only when it changed.
 */
using SingleInstance;

public class NPCBase : MessageCharacterController
{
    public System.Action m_meshSetOver;

    [UnityEngine.HideInInspector]
    public NpcDef m_def;

    /// <summary>
    /// Last task state sent to the bound display; SetState compares against it so the display is
    /// updated only on a change, and it starts at the enum's default value.
    /// </summary>
    protected CommonEnum.NPC_State_Type m_state;

    protected virtual void Start()
    {
        // Unity calls Start after the code that created the object has returned, so
        // NpcManager.Create has already filled m_info from the server message and m_configID is
        // set here.
        m_def = SingleInstance<NpcDefManager>.instance.GetDataByID(m_info.m_configID);
        if (m_def == null)
        {
            // On a missing row the NPC keeps its default name and no clothes are requested.
            UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Error, string.Format("Npc def load error, Id : {0} not find in exl", m_info.m_configID), true);
        }
        else
        {
            // The body ID serves both as the object's name and as the clothes to load.
            base.name = m_def.m_body_id;
            SetClothes(m_def.m_body_id);
        }
    }

    public override void SetClothesOver(bool complete)
    {
        base.SetClothesOver(complete);
        UnityEngine.CapsuleCollider capsuleCollider;
        // Rotation is set even on a failed load: yaw is 90 minus the camera angle, so a camera
        // angle of 30 gives a yaw of 60 degrees.
        base.transform.localRotation = UnityEngine.Quaternion.Euler(0.0f, -GameDefaultSet.s_cameraAngle + 90.0f, 0.0f);
        if (complete == false)
            return;
        // From here on the bound display calls back into SetState to refresh the task marker.
        m_bind.SetAction(SetState);
        // Only NPCs given a league name get the enlarged collider; NpcManager.Create sets it only
        // when both the city and league names are present.
        if(string.IsNullOrEmpty(m_info.m_leagueName) == false)
        {
            capsuleCollider = base.gameObject.GetComponent<UnityEngine.CapsuleCollider>();
            if (capsuleCollider != null)
            {
                /* 调整碰撞体数值故意放大 方便点所有模型 */
                capsuleCollider.center = new UnityEngine.Vector3(0.14f, 2.13f, 0f);
                capsuleCollider.radius = 0.89f;
                capsuleCollider.height = 5.94f;
            }
        }
        // If a fly-shoes task use was started, Task.Keep is called once this NPC has finished
        // setting up.
        if (Task.startUseFlyshoes)
        {
            Task.Keep();
        }

    }

    public override void OnClick()
    {
        // The function field is comma separated and its first entry picks the click behaviour:
        // "3,0" splits to ["3","0"] and takes the gather branch, while "1" takes the talk branch.
        if (m_def != null && m_def.m_function != string.Empty)
        {
            string[] arry = m_def.m_function.Split(',');
            if (arry.Length > 0 && int.Parse(arry[0]) == 3)
            {
                Task task = SingleInstance<TaskManager>.instance.IsExistYetTaskWithPick(m_def.m_id);
                UnityEngine.Vector3 pos = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.transform.position;

                // A gather needs both an accepted pick task for this NPC and the player within 6
                // units; if either is missing, the click does nothing at all.
                if (task != null && UnityEngine.Vector3.Distance(pos, this.m_info.m_pos) < 6.0f)
                {

                    SingleInstance<Scene.SceneEventManager>.instance.OnEvent(Scene.SceneEventEnum.SeleteCharacterChange, SingleInstance<GameGlobalData>.instance.m_seleteChatacter);
                    SingleInstance<NpcManager>.instance.CurrentNpc = this;

                    SingleInstance<RoleAutoAction.AutoRealize>.instance.StopFindWay();

                    MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Stop();

                    // The gather request is sent only when the progress bar completes, and the
                    // selection is cleared just before it; the lambda captures task, so its ID is
                    // read at completion time.
                    SingleInstance<UIEventManager>.instance.OnEvent<System.Action>(UIEventEnum.ProgressPlay, () =>
                    {
                        SingleInstance<Scene.SceneEventManager>.instance.OnEvent<MessageCharacterController>(Scene.SceneEventEnum.SeleteCharacterChange, null);
                        ProtoNetWorkMessage.c2gs_do_gather_task netWork = new ProtoNetWorkMessage.c2gs_do_gather_task();
                        netWork.task_data_id = task.taskId;
                        SingleInstance<MapServer>.instance.Send(netWork, ProtoNetWorkMessage.GameCode.cmd_c2gs_do_gather_task);
                    });
                }
            }
            else
            {
                // Any function code other than 3 follows the same selection path as an NPC with no
                // function.
                SingleInstance<Scene.SceneEventManager>.instance.OnEvent(Scene.SceneEventEnum.SeleteCharacterChange, SingleInstance<GameGlobalData>.instance.m_seleteChatacter);
                SingleInstance<NpcManager>.instance.CurrentNpc = this;

                SingleInstance<RoleAutoAction.AutoRealize>.instance.StopFindWay();

                MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Stop();

                SingleInstance<UIManager>.instance.CloseAllUI();
                if (m_def != null)
                {
                    // IDs 100338 to 100340 are worship NPCs: without a league name a localized
                    // message is shown, otherwise a worship info request is sent and the model
                    // name, without Unity's "(Clone)" suffix, is stored on the worship manager;
                    // neither case opens the talk panel.
                    switch (m_def.m_id)
                    {
                        case 100338:
                        case 100339:
                        case 100340:
                            if (string.IsNullOrEmpty(m_info.m_leagueName))
                            {
                                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(910206));
                                return;
                            }
                            ProtoNetWorkMessage.c2gs_worship_info worshipmessage = new ProtoNetWorkMessage.c2gs_worship_info();
                            SingleInstance<MapServer>.instance.Send(worshipmessage, ProtoNetWorkMessage.GameCode.cmd_c2gs_worship_info);
                            SingleInstance<WorshipSystemManager>.instance.modelName = m_meshController.name.Replace("(Clone)", string.Empty);
                            return;
                        default:
                            break;
                    }
                    SingleInstance<UIManager>.instance.OpenUI<UINpcTalk>(PanelShowStyle.Nomal);
                }
            }
        }
        else
        {
            // Same selection and worship handling as the branch above, here for NPCs whose
            // function field is empty.
            SingleInstance<Scene.SceneEventManager>.instance.OnEvent(Scene.SceneEventEnum.SeleteCharacterChange, SingleInstance<GameGlobalData>.instance.m_seleteChatacter);
            SingleInstance<NpcManager>.instance.CurrentNpc = this;

            SingleInstance<RoleAutoAction.AutoRealize>.instance.StopFindWay();

            MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Stop();

            SingleInstance<UIManager>.instance.CloseAllUI();
            if (m_def != null)
            {
                switch (m_def.m_id)
                {
                    case 100338:
                    case 100339:
                    case 100340:
                        if (string.IsNullOrEmpty(m_info.m_leagueName))
                        {
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(910206));
                            return;
                        }
                        ProtoNetWorkMessage.c2gs_worship_info worshipmessage = new ProtoNetWorkMessage.c2gs_worship_info();
                        SingleInstance<MapServer>.instance.Send(worshipmessage, ProtoNetWorkMessage.GameCode.cmd_c2gs_worship_info);
                        SingleInstance<WorshipSystemManager>.instance.modelName = m_meshController.name.Replace("(Clone)", string.Empty);
                        return;
                    default:
                        break;
                }
                SingleInstance<UIManager>.instance.OpenUI<UINpcTalk>(PanelShowStyle.Nomal);
            }
        }
       
    }

    public void SetState()
    {
        var state = SingleInstance<TaskManager>.instance.GetNpcState(m_info.m_configID);
        // Skipped when the state is unchanged, so repeated calls from NpcManager.SetState leave
        // the display alone.
        if (m_bind != null && m_state != state)
        {
            m_state = state;
            m_bind.SetState(m_state);
        }
    }
}
