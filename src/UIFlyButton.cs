/*
 * Runs a transfer button backed by item 40000004, whose count it shows as "xN". The button is
 * shown only when the auto-action singleton has a use type or use id set and the map is not
 * SandCityWar; OnEnable and the FindWayShow event both apply this check. ShoeRef updates the count
 * when that item changes. Fly checks the count against the free-use limits, stops path finding and
 * movement, then sends a c2gs_pre_transfer_shoes request with the target map and position. When
 * FindWayShow passes true, the button moves to the UI layer and a guide may be triggered 0.2
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using ProtoNetWorkMessage;
using SingleInstance;
using UICommon;


public class UIFlyButton : MonoBehaviour {


    private BoxCollider m_collider;
    private UISprite m_sp;
    private UILabel m_num;


    private int count;
    /// <summary>
    /// Both limits start at int.MaxValue, so with no items Fly blocks until m_flyshoe supplies
    /// lower values.
    /// </summary>
    private int m_freeUseVipLevelLimit = int.MaxValue;
    private int m_freeUseLevelLimit = int.MaxValue;
    private void Awake()
    {
        m_collider = this.gameObject.GetComponent<BoxCollider>();
        m_sp = this.gameObject.GetComponentInChildren<UISprite>();
        m_num = this.gameObject.GetComponentInChildren<UILabel>();
        SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.FindWayShow, Ref);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ShoeRef, ShoeRef);
        // m_flyshoe is split on ',' or ';' and must give exactly two parts: the VIP limit, then
        // the level limit. With "5,30" and no items, VIP 5 or level 30 is enough to pass. A part
        // that fails to parse sets its limit to 0, which removes that check.
        string[] param = Helpers.globalVariable.m_flyshoe.Split(new char[] { ',',';' });
        if (param.Length == 2)
        {
            int.TryParse(param[0],out m_freeUseVipLevelLimit);
            int.TryParse(param[1],out m_freeUseLevelLimit);
        }
    }

    private void OnEnable()
    {
        // && binds tighter than ||, so the button hides when the use type is DE_USE_NONE and the
        // use id is 0, or on SandCityWar no matter what.
        if (SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType == (ShoesUse_Type)ProtoNetWorkMessage.de_auto_use_type.DE_USE_NONE &&
            SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useId == 0 || SceneHelper.s_currentMapType == CommonEnum.Map_Type.SandCityWar)
        {
            this.m_collider.enabled = false;
            this.m_sp.gameObject.SetActive(false);
			this.m_num.gameObject.SetActive(false);
        }
        else
        {
            // Fly uses this cached count, which is updated here, in Ref and in ShoeRef.
            count = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(40000004);
            m_num.text = "x" + count;
            this.m_collider.enabled = true;
            this.m_sp.gameObject.SetActive(true);
			this.m_num.gameObject.SetActive(true);
        }
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.FindWayShow, Ref);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ShoeRef, ShoeRef);
    }

    private void ShoeRef(int id)
    {

        // The count updates only while the button is active in the hierarchy; an inactive button
        // reads it again in OnEnable.
        if (id == 40000004 && this.gameObject.activeInHierarchy)
        {
            count = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(40000004);

            m_num.text = "x" + count;

        }

    }

    private void Ref(bool bShow)
    {
        if ( SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType == (ShoesUse_Type)ProtoNetWorkMessage.de_auto_use_type.DE_USE_NONE &&
            SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useId == 0 || SceneHelper.s_currentMapType == CommonEnum.Map_Type.SandCityWar)
        {
            this.m_collider.enabled = false;
            this.m_sp.gameObject.SetActive(false);
            this.m_num.gameObject.SetActive(false);
            return;
        }

        count = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(40000004);

        m_num.text = "x" + count;
        this.m_collider.enabled = true;
        this.m_sp.gameObject.SetActive(true);
		this.m_num.gameObject.SetActive(true);

        // When bShow is true, the button moves to the "UI" layer, its own UIPanel component is
        // removed if it has one, and the guide coroutine starts.
        if (bShow)
        {
            UICommonMethod.SetLayer(this.gameObject, LayerMask.NameToLayer("UI"));
            if (this.gameObject.GetComponent<UIPanel>() != null)
            {
                Destroy(this.gameObject.GetComponent<UIPanel>());
            }

            StartCoroutine(FlyGuideTrager());
            
        }
    }

    public void Fly()
    {
        // The player is blocked only when they have no items and are below both the VIP limit and
        // the level limit. The hint's second callback closes the hint and opens the mall at this
        // item.
        if (count == 0 && Helpers.playerData.m_vipLevel < m_freeUseVipLevelLimit && Helpers.playerData.m_info.m_level < m_freeUseLevelLimit)
        {
            string title = SingleInstance<LanguageManager>.instance.GetValueById(10061);
            string content = SingleInstance<LanguageManager>.instance.GetValueById(70001);
            string content2 = SingleInstance<LanguageManager>.instance.GetValueById(70002);
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Type_3, title, content2, () =>
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, SingleInstance<Helpers>.instance.GetLanguageString(950064), () =>
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                SingleInstance<GetPathManger>.instance.GoToMall(40000004);
            });
            return;
        }
        // Path finding stops first. If the character is in a move state, Teleport is called on
        // that state before the level check.
        SingleInstance<RoleAutoAction.AutoRealize>.instance.StopFindWay();

        CharacterState<CharacterStateType, MainCharacterController> state = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_fsmMachine.GetState();

        if (state.KindOf(CharacterStateType.MOVE_STATE))
        {

            MainCharacterMoveState moveState = state as MainCharacterMoveState;

            moveState.Teleport();
        }

        // If the player is below the target map's m_minLevel, a NewMessage event with the
        // formatted text is posted and nothing is sent. The earlier stop and Teleport have already
        // run by then.
        if (Helpers.playerInfo.m_level < SingleInstance<MapDefManager>.instance.GetDataByID(SingleInstance<RoleAutoAction.AutoRealize>.instance.Target.targetUUID).m_minLevel)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(940601), SingleInstance<MapDefManager>.instance.GetDataByID(SingleInstance<RoleAutoAction.AutoRealize>.instance.Target.targetUUID).m_minLevel));
            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            return;
        }
        StopWalk();

        c2gs_pre_transfer_shoes value = new c2gs_pre_transfer_shoes();
        
        value.map_data_id = SingleInstance<RoleAutoAction.AutoRealize>.instance.Target.targetUUID;
        int x, y, z;
        // C2S turns the target position into the three integer coordinates the request carries.
        Vector3SCChange.C2S(SingleInstance < RoleAutoAction.AutoRealize >.instance.Target.targetPos, out x, out y, out z);
        value.x = x;
        value.y = y;
        value.z = z;

        value.use_type = (int)SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType;
        value.use_id = SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useId;

        // Logs the use type and use id that are about to be sent.
        UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Robotor, "(int)AutoManager.instance.m_useType " + (int)SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType + "AutoManager.instance.m_useId" + SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useId);

        SingleInstance<MapServer>.instance.Send(value, GameCode.cmd_c2gs_pre_transfer_shoes);

        // After sending, any open common hint is closed and sound effect 4032 plays.
        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

        AudioPlayHelper.PlaySFX(4032);
    }

    /// <summary>
    /// Waits 0.2 seconds, then triggers the guide only if the controller exists and is still in a
    /// move state.
    /// </summary>
    IEnumerator FlyGuideTrager()
    {
        yield return new WaitForSeconds(0.2f);

        if (MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null && MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_fsmMachine.GetState().KindOf(CharacterStateType.MOVE_STATE))
        {
            UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerFluGuide();
        }

        // StopAllCoroutines stops every coroutine on this behaviour, including any other
        // FlyGuideTrager started by later Ref calls.
        StopAllCoroutines();
    }

    void StopWalk()
    {
        MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Stop();
        ParticleSystemBase particle = SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("chuansong_buff");
        // The effect is parented to the character's controller with unit scale and zero local
        // offset, so it follows the character.
        particle.transform.parent = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.transform;
        particle.transform.localScale = Vector3.one;
        particle.transform.localPosition = Vector3.zero;
    }
}
