/*
 * Drives the left half of the main player's character panel. Start fills the name, level, PK,
 * camp, VIP and combat power labels from the main character's info, then keeps them current
 * through UIEventManager events; Start subscribes to these events and OnDestroy removes them.
 * InitMainEquip fills the equipment slots and raises two flags that FixedUpdate polls. One flag
 * makes FixedUpdate clone the player's mesh into the model mount through the InitModel coroutine;
 * the other applies strengthening particles once the panel reaches full scale. Holding the left or
 * right button turns the mount every fixed step, and OnRecaver destroys the clone and clears the
 * model flag so the next InitMainEquip rebuilds it.
 */
using System.Collections;
using System.Collections.Generic;
using CommonEnum;
using UnityEngine;
using UnityCommon.DebugTools;

/// <summary>
/// 主玩家面板左侧
/// </summary>
public class characterLeft : MonoBehaviour
{
    [SerializeField]
    private float FightingTime = 2f;

    /// <summary>
    /// Names of the child objects looked up under each equipment slot for the icon, the
    /// strengthening label and the quality frame.
    /// </summary>
    private const string m_goodsprite = "good";
    private const string m_goodlevel = "level";
    private const string m_goodque = "que";
    /// <summary>
    /// Used only by MainPlayerVipChange, as the cutoff at or above which the VIP label shows 0.
    /// </summary>
    private const int m_modelSpeed = 10;
    #region 所有UI物体

    /// <summary>
    ///  名字
    /// </summary>
    [SerializeField]
    private UILabel m_NameValue = null;
    /// <summary>
    /// pk值
    /// </summary>
    [SerializeField]
    private UILabel m_PKValue = null;
    /// <summary>
    /// 阵营
    /// </summary>
    [SerializeField]
    private UISprite m_camp = null;
    /// <summary>
    ///  等级
    /// </summary>
    [SerializeField]
    private UILabel m_LevelValue = null;
    /// <summary>
    ///  战斗力
    /// </summary>
    [SerializeField]
    private UILabel m_FightValue = null;
    /// <summary>
    ///  模型挂点
    /// </summary>
    [SerializeField]
    private Transform m_ModelTran = null;
    /// <summary>
    ///  左按钮
    /// </summary>
    [SerializeField]
    private GameObject m_ModelLeft;
    /// <summary>
    ///  右按钮
    /// </summary>
    [SerializeField]
    private GameObject m_ModelRight;
    /// <summary>
    /// 战力
    /// </summary>
    [SerializeField]
    private UILabel m_FightingValue;
    /// <summary>
    /// 称号Label
    /// </summary>
    [SerializeField]
    private UILabel m_TitleValue;
    /// <summary>
    /// vip等级
    /// </summary>
    [SerializeField]
    private UILabel m_vipLvValue;
    /// <summary>
    /// 装备背景框
    /// </summary>
    [SerializeField]
    private List<Transform> m_Goods;
    /// <summary>
    /// 模型旋转脚本
    /// </summary>
    [SerializeField]
    private SpinWithMouse SpinMouse = null;
    /// <summary>
    /// 仓库面板
    /// </summary>
    [SerializeField]
    private characterWHousePanel WHousePanel = null;
    #endregion
    /// <summary>
    /// 人物模型
    /// </summary>
    private GameObject m_character = null;
    /// <summary>
    /// 战力变化标记
    /// </summary>
    private bool m_FightingChange = false;
    /// <summary>
    /// 上次战力
    /// </summary>
    private int m_lastFightingValue;
    /// <summary>
    /// Latest combat power, set in Start and by MainPlayerFightingChange, and written to
    /// m_FightingValue.
    /// </summary>
    private int m_currentFightingValue;
    /// <summary>
    /// 是否初始化玩家模型
    /// </summary>
    private bool m_ModelLayer;
    /// <summary>
    /// 是否初始化玩家特效
    /// </summary>
    private bool m_effectInit;
    /// <summary>
    /// Seconds a rotate button has been held; both buttons share it, and releasing either one
    /// resets it to 0.
    /// </summary>
    float time = 0;
    /// <summary>
    /// Press state of the rotate buttons, set by their onPress handlers and read by ModelSpwin
    /// every fixed step.
    /// </summary>
    private bool m_modelLeftB = false;
    private bool m_modelRightB = false;
    #region UI初始化


    private void Awake()
    {
        
    }

    void Start()
    {
        if (m_Goods == null)
        {
            // Reports an unassigned slot list on the UI debug channel.
            DebugHelper.LogError(DebugTypeEnum.UI, "goods list is null", true);
        }
            
        // onPress fires with true on press and false on release, so these handlers track whether a
        // button is being held.
        UIEventListener.Get(m_ModelLeft).onPress = ModelLeftCallBack;
        UIEventListener.Get(m_ModelRight).onPress = ModelRightCallBack;
        // Initial values come straight from the main character's info; the handlers subscribed
        // below overwrite them afterward.
        m_NameValue.text = MainCharacter.instance.m_control.m_info.m_name;
        m_FightingValue.text = MainCharacter.instance.m_control.m_info.m_fightIngcapacity.ToString();
        m_currentFightingValue = MainCharacter.instance.m_control.m_info.m_fightIngcapacity;
        m_camp.spriteName = Helpers.GetCamp(MainCharacter.instance.m_control.m_info.m_camp);
        // The camp sprite is hidden when camp is 0.
        m_camp.gameObject.SetActive(MainCharacter.instance.m_control.m_info.m_camp != 0);
        m_PKValue.text = MainCharacter.instance.m_control.m_info.m_pkValue.ToString();
        m_LevelValue.text = MainCharacter.instance.m_control.m_info.m_level.ToString();
        m_lastFightingValue = m_currentFightingValue;
        // Offsets the VIP label along x by the name label's widget width, computed once here from
        // the initial name.
        m_vipLvValue.transform.localPosition = new Vector3(m_NameValue.transform.GetComponent<UIWidget>().localSize.x, 0, 0);
        // Applies the same show-and-cap rule that the VIP change event uses.
        MainPlayerVipChange(MainCharacter.instance.m_control.m_info.m_vipLevel);
        // Each subscription here has a matching RemoveEvent in OnDestroy with the same generic
        // form; a new subscription needs a matching removal there as well.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MainPlayerPanelModelChange, ModelChange);
        SingleInstance.SingleInstance <UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainPlayerFightingChange, MainPlayerFightingChange);
        SingleInstance.SingleInstance <UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainPlayerEquipChange, EquipChange);
        SingleInstance.SingleInstance <UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainHeadLevelInfoChange, ChangeLevelInfo);
        SingleInstance.SingleInstance <UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainPlayerPkValueChange, ChangePkValueInfo);
        SingleInstance.SingleInstance <UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainHeadVipLvChange, MainPlayerVipChange);
        SingleInstance.SingleInstance <UIEventManager>.instance.AddEvent(UIEventEnum.UpdateMineTitle, SetMineTitleData);
        for (int i = 0; i < m_Goods.Count; i++)
        {
            // += adds EquipCallBack to every slot; the handler works out which slot was clicked by
            // comparing names.
            UIEventListener.Get(m_Goods[i].gameObject).onClick += EquipCallBack;
        }
    }

    private void OnDestroy()
    {
        // Mirrors the seven subscriptions made in Start.
        SingleInstance.SingleInstance <UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainPlayerFightingChange, MainPlayerFightingChange);
        SingleInstance.SingleInstance <UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainPlayerEquipChange, EquipChange);
        SingleInstance.SingleInstance <UIEventManager>.instance.RemoveEvent(UIEventEnum.MainPlayerPanelModelChange, ModelChange);
        SingleInstance.SingleInstance <UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainHeadLevelInfoChange, ChangeLevelInfo);
        SingleInstance.SingleInstance <UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainPlayerPkValueChange, ChangePkValueInfo);
        SingleInstance.SingleInstance <UIEventManager>.instance.RemoveEvent(UIEventEnum.UpdateMineTitle, SetMineTitleData);
        SingleInstance.SingleInstance <UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainHeadVipLvChange, MainPlayerVipChange);
    }

    #endregion

    #region UI逻辑
    #region FixUpdate逻辑
    /// <summary>
    /// Polls the flags set by InitMainEquip: it builds the model while none exists, applies
    /// equipment particles once, and advances any held rotation.
    /// </summary>
    void FixedUpdate()
    {
        //初始化玩家模型
        if (this.m_character == null && this.m_ModelLayer)
        {
            // InitModel assigns m_character before its first yield, so once cloning succeeds the
            // next fixed step sees it set and starts no further coroutine.
            StartCoroutine(InitModel());
        }
        if (m_effectInit && SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMainCharacter>()!=null)
        {
            // Compares localScale with exact equality; while the panel is at any other scale, the
            // effects wait for a later step.
            if(SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMainCharacter>().transform.localScale.Equals(Vector3.one))
            {
                InitEffect();
                // Cleared so that InitEffect runs once per InitMainEquip call.
                m_effectInit = false;
            }
        }
        ModelSpwin();
    }
    #endregion
    #endregion

    #region 玩家数值初始化
    /// <summary>
    ///  面板关闭回收
    /// </summary>
    public void OnRecaver()
    {
        // Turns the mount to 180 degrees about Y; InitModel zeroes the clone's own rotation, so a
        // rebuilt model starts from this view.
        m_ModelTran.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        // Destroy takes effect at the end of the frame, after which the reference compares equal
        // to null in Unity.
        GameObject.Destroy(this.m_character);
        //将左侧的窗口关闭
        WHousePanel.OnHide();
        // Clearing the flag stops FixedUpdate from rebuilding the model until InitMainEquip sets
        // it again.
        this.m_ModelLayer = false;
    }

    /// <summary>
    ///  初始化主玩家装备
    /// </summary>
    public void InitMainEquip()
    {
        // Reads the global player data; slot index i serves both as the EquipPart value and as the
        // m_Goods index, so m_Goods must be ordered by EquipPart.
        PlayerData info = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData;
        for (int i = 0; i < info.m_equips.m_equips.Length; i++)
        {
            // Parts after BodySpare2 have no slot on this panel.
            if (i > (int)EquipPart.BodySpare2)
            {
                break;
            }
            Item item = info.m_equips.GetEquipMent((EquipPart)i).m_Item;

            // Empty parts are skipped without clearing their slot; EquipChange is what clears a
            // slot when its item goes.
            if (item == null) { continue; }
            UISprite tempIcon = m_Goods[i].FindChild(m_goodsprite).GetComponent<UISprite>();
            UILabel tempLable = m_Goods[i].FindChild(m_goodlevel).GetComponent<UILabel>();
            UISprite tempQue = m_Goods[i].FindChild(m_goodque).GetComponent<UISprite>();
            m_Goods[i].FindChild("back").gameObject.SetActive(true);

            // A Bind value of 1 shows the lock overlay; any other value hides it.
            if (item.Bind == 1)
            {
                m_Goods[i].FindChild("lock").gameObject.SetActive(true);
            } else
            {
                m_Goods[i].FindChild("lock").gameObject.SetActive(false);
            }
            tempIcon.spriteName = item.Icon;
            tempIcon.MakePixelPerfect();
            tempQue.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(item.Quality);
            tempQue.MakePixelPerfect();
            // StrongLevel is a string: exactly "0" hides the label, and anything else shows it
            // with a plus prefix, e.g. "5" becomes "+5".
            if (item.StrongLevel.Equals("0"))
            {
                tempLable.gameObject.SetActive(false);
            }
            else
            {
                tempLable.gameObject.SetActive(true);
                tempLable.text = "+" + item.StrongLevel;
            }
        }
        // These two flags hand work to FixedUpdate: the model build and the one-time particle
        // pass.
        this.m_ModelLayer = true;
        SetMineTitleData();
        m_effectInit = true;
    }
    #endregion

    #region 功能函数
    #region 称号
    public void TitleBtnCallBack()
    {
        // Closes this panel with a scale style, opens the title panel with ShowType(1), and
        // registers the pair through PushRelevan.
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UITitle>(PanelShowStyle.Nomal).ShowType(1);
        SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UITitle, UIMainCharacter>();
    }
    #endregion

    #region 强化

    public void StrengTremCallBack()
    {
        // When the function is still locked, this shows the task that unlocks it and opens
        // nothing.
        if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Strong_Fun)) {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Strong_Fun);
            return;
        }
		// ShowByType selects the properties view: 1 here, 3 for star training and 2 for inlay.
		SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIProperties>(PanelShowStyle.Nomal).ShowByType(1);
    }

    #endregion
    #region 星级培养

    public void StartTremCallBack()
    {
        if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Equipment_Star)) {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Equipment_Star);
            return;
        }
		SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIProperties>(PanelShowStyle.Nomal).ShowByType(3);
    }
    #endregion

    #region 镶嵌

    public void InlayTremCallBack()
    {
        if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Gem_Fun)) {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Gem_Fun);
            return;
        }
		SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIProperties>(PanelShowStyle.Nomal).ShowByType(2);
    }
    #endregion
    #region 模型旋转
    #region//UI事件
    /// <summary>
    /// pased is true on press and false on release; a release also resets the shared hold timer.
    /// </summary>
    private void ModelLeftCallBack(GameObject sender,bool pased)
    {
        if(pased)
        {
            m_modelLeftB = true;
        }
        else
        {
            time = 0;
            m_modelLeftB = false;
        }
    }
    private void ModelRightCallBack(GameObject sender, bool pased)
    {
        if (pased)
        {
            m_modelRightB = true;
        }
        else
        {
            time = 0;
            m_modelRightB = false;
        }
    }
    #endregion
    /// <summary>
    /// Runs from FixedUpdate, where Time.deltaTime is the fixed step length. Once the held time
    /// passes 0.01 s, the mount turns 5 degrees per step about Y, positive for left and negative
    /// for right. At a 0.02 s step, the first step already passes the threshold. Left wins if both
    /// buttons are held.
    /// </summary>
    private void ModelSpwin()
    {
        if(m_modelLeftB)
        {
            time += Time.deltaTime;
            if(time > 0.01f)
                m_ModelTran.localRotation = Quaternion.Euler( new Vector3(0, 5f, 0)) * m_ModelTran.localRotation;
        }
        else if(m_modelRightB)
        {
            time += Time.deltaTime;
            if (time > 0.01f)
                m_ModelTran.localRotation = Quaternion.Euler(new Vector3(0, -5f, 0)) * m_ModelTran.localRotation;
        }
    }
    #endregion

    #endregion

    #region 保存使用源

    #region 主玩家模型初始化
    /// <summary>
    /// Clones the main character's mesh object, tints it, strips its wing, and mounts it under
    /// m_ModelTran on the UI layer.
    /// </summary>
    private IEnumerator InitModel()
    {
        GameObject player = MainCharacter.instance.m_control.m_meshController.gameObject;
        if (player != null)
        {
            this.m_character = Instantiate(player) as GameObject;
            // 主光点颜色
            if (this.m_character != null)
            {
                SkinnedMeshRenderer[] renders = this.m_character.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
                if (renders != null)
                {
                    foreach (SkinnedMeshRenderer render in renders)
                    {
                        // Reading .material gives each renderer its own material instance, so the
                        // tint leaves the source character's shared material unchanged.
                        render.material.SetColor("_Color", SceneColorInstance.instance.m_color);
                    }
                }
            }
            Wing wing = this.m_character.GetComponentInChildren<Wing>();
            if (wing != null)
            {
                // DestroyImmediate removes the wing at once, so the layer pass below no longer
                // finds it among the children.
                DestroyImmediate(wing.gameObject);
            }
                
            // Resets local position, rotation and scale so the clone sits at the mount's origin
            // and the mount's own rotation sets the view.
            m_character.transform.parent = m_ModelTran.transform;
            m_character.transform.localPosition = Vector3.zero;
            m_character.transform.localRotation = Quaternion.Euler(Vector3.zero);
            m_character.transform.localScale = Vector3.one;
            // Passing true includes inactive children.
            foreach (Transform tran in m_character.GetComponentsInChildren<Transform>(true))
            {
                tran.gameObject.layer = LayerDefault.UILayer;
            }
        }
        // After one frame, the layer pass runs again to cover any child present by then, and the
        // particle render queues are set.
        yield return null;
        if (this.m_character != null)
        {
            //给所有的子物体赋值层级
            foreach (Transform tran in m_character.GetComponentsInChildren<Transform>(true))
            {
                tran.gameObject.layer = LayerDefault.UILayer;
            }

            // Expects a ParticleRenderQueue on the mount; both it and the one under the clone's
            // PlayerMeshControl get queue 3300.
            m_ModelTran.GetComponent<ParticleRenderQueue>().renderQueue = 3300;

            PlayerMeshControl mesh = null;
            mesh = this.m_character.GetComponent<PlayerMeshControl>();
            if (mesh != null)
            {
                ParticleRenderQueue queue = mesh.gameObject.GetComponentInChildren<ParticleRenderQueue>();
                if (queue != null)
                {
                    queue.renderQueue = 3300;
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// 改变形象刷新形象
    /// </summary>
    private void ModelChange()
    {
        // Rebuilds only while the character panel exists and is active; otherwise this event
        // changes nothing.
        if (SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMainCharacter>() != null && SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMainCharacter>().gameObject.activeSelf)
        {
            // Destroy is deferred, but InitModel replaces m_character synchronously before its
            // first yield.
            Destroy(this.m_character);
            StartCoroutine(InitModel());
        }
    }
    #region 战力表现
    private void MainPlayerFightingChange(int value)
    {
        m_currentFightingValue = value;
        BeginFightingChange();
    }

    private void BeginFightingChange()
    {
        m_FightingValue.text = m_currentFightingValue.ToString();
    }
    #endregion

    #region vip表现
    void MainPlayerVipChange(int value)
    {
        // Example: a value of 0 hides the label; 3 shows "3"; 12 is at or above m_modelSpeed, so
        // the label stays visible but shows "0".
        m_vipLvValue.gameObject.SetActive(value > 0 ? true : false);
        var showValue = value >= m_modelSpeed ? 0 : value;
        m_vipLvValue.text = showValue.ToString();
    }
    #endregion
    #region 装备更新

    /// <summary>
    /// part is both the m_Goods index and the EquipPart value.
    /// </summary>
    private void EquipChange(int part)
    {
        UISprite tempIcon = m_Goods[part].FindChild(m_goodsprite).GetComponent<UISprite>();
        UILabel tempLable = m_Goods[part].FindChild(m_goodlevel).GetComponent<UILabel>();
        UISprite tempQue = m_Goods[part].FindChild(m_goodque).GetComponent<UISprite>();
        EquipMents info = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips;
        Item item = info.GetEquipMent((EquipPart)part).m_Item;
        // An empty part clears the slot's visuals and calls StrengLevelShowParticle with level 0
        // and id 0.
        if (item == null)
        {
            tempIcon.spriteName = string.Empty;
            tempLable.text = string.Empty;
            tempQue.spriteName = string.Empty;
            m_Goods[part].FindChild("back").gameObject.SetActive(false);
            m_Goods[part].FindChild("lock").gameObject.SetActive(false);
            SingleInstance.SingleInstance<Helpers>.instance.StrengLevelShowParticle(0, m_Goods[part].gameObject, 0);
        }
        else
        {
            tempIcon.spriteName = item.Icon;
            tempIcon.MakePixelPerfect();
            tempQue.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(item.Quality);
            tempQue.MakePixelPerfect();
            // The text is set before the visibility check, so a level of "0" still gets "+0" but
            // the label is hidden.
            tempLable.text = "+" + item.StrongLevel;
            m_Goods[part].FindChild("back").gameObject.SetActive(true);
            if (item.Bind == 1)
            {
                m_Goods[part].FindChild("lock").gameObject.SetActive(true);
            }
            else
            {
                m_Goods[part].FindChild("lock").gameObject.SetActive(false);
            }
            if (item.StrongLevel.Equals("0"))
            {
                tempLable.gameObject.SetActive(false);
            }
            else
            {
                tempLable.gameObject.SetActive(true);
            }
            int level = 0;
            // Only a numeric StrongLevel drives the particle: "7" calls it with level 7 and the
            // item's ID, while a non-numeric string leaves the slot's particle untouched.
            if (int.TryParse(item.StrongLevel, out level))
            {
                SingleInstance.SingleInstance<Helpers>.instance.StrengLevelShowParticle(level, m_Goods[part].gameObject, item.ID);
            }
        }

    }

    /// <summary>
    /// Runs the same slot loop as InitMainEquip but handles only particles: empty slots get level 0
    /// and id 0, and filled slots get their parsed strengthening level.
    /// </summary>
    void InitEffect()
    {
        PlayerData info = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData;
        for (int i = 0; i < info.m_equips.m_equips.Length; i++)
        {
            if (i > (int)EquipPart.BodySpare2)
            {
                break;
            }
            Item item = info.m_equips.GetEquipMent((EquipPart)i).m_Item;
            if (item == null) {
                if(i <= (int)EquipPart.BodySpare2) {
                    SingleInstance.SingleInstance<Helpers>.instance.StrengLevelShowParticle(0, m_Goods[i].gameObject, 0);
                }
                continue;
            }
            int level = 0;
            if (int.TryParse(item.StrongLevel, out level))
            {
                SingleInstance.SingleInstance<Helpers>.instance.StrengLevelShowParticle(level, m_Goods[i].gameObject, item.ID);
            }
        }
    }
    #endregion

    #region 装备信息提示相关
    /// <summary>
    /// Finds the clicked slot by comparing GameObject names, so slot names must be unique; the
    /// matching index is used as the EquipPart.
    /// </summary>
    private void EquipCallBack(GameObject sender)
    {
        for (int i = 0; i < m_Goods.Count; i++)
        {
            if (sender.name.Equals(m_Goods[i].name))
            {
                EquipMents info = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips;
                if (info.GetEquipMentItem((EquipPart)i) == null)
                {
                    // An empty part ends the handler without opening tips.
                    return;
                }
                // Stores the selected part on the shared equipment data before the tips panel
                // opens.
                info.m_CurrentPart = (EquipPart)i;
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(
                ShowGoodTipsType.SHOW_EQUIP, info.GetEquipMentItem((EquipPart)i), false);
            }
        }
    }
    #endregion
    #region 数据更新
    void ChangeLevelInfo(int level)
    {
        // The level and PK handlers just overwrite their labels with the event's value.
        m_LevelValue.text = level.ToString();
    }

    void ChangePkValueInfo(int pkvalue)
    {
        m_PKValue.text = pkvalue.ToString();
    }

    private void SetMineTitleData()
    {
        // Title id 0 shows a fixed language entry; any other id shows the localized name of its
        // title definition, and an unknown id leaves the label unchanged.
        if (MainCharacter.instance.m_control.Info.m_titleID == 0)
        {
            m_TitleValue.text = Helpers.Language(800018);
        } else
        {
            TitleDef titleDef = SingleInstance.SingleInstance<TitleDefManager>.instance.GetDataByID(MainCharacter.instance.m_control.Info.m_titleID);
            if (titleDef != null)
            {
                m_TitleValue.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(titleDef.m_name);
            }
        }
    }
    #endregion
    #endregion
}
