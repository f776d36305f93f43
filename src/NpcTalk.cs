/*
 * Drives the NPC dialogue panel. When an Npc_Click event arrives with an NpcDef, it fills the
 * title and talk text, clones the current NPC's model under the center anchor, and lays out one
 * underlined label button per service decoded from the def's function field. A click on a service
 * button comes back through ServicesCallBack, which parses the button's name into an
 * NpcServices_Type and opens shop, forge, copy, ranking or auction panels, or shows the transfer
 * list. Transfer slots are renamed to destination NPC ids, so TransfreCallBack can parse the id,
 * apply the VIP gate and send a transport request. m_CurrentFunc holds the last clicked def, and
 * later button handlers read it, so a click event must come first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;
using Scene;
using LangS = ProtoNetWorkMessage.LangS;
using GameSpace;

public class NpcTalk: MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_talk;
    [SerializeField]
    private GameObject m_normalBtn;
    [SerializeField]
    private GameObject m_newBtn;
    /// <summary>
    /// Set only in OnNpcClickCallBack; the shop and transfer paths read it later.
    /// </summary>
    private NpcDef m_CurrentFunc;
    [SerializeField]
    private Transform m_topLeft;
    [SerializeField]
    private Transform m_topRight;
    [SerializeField]
    private Transform m_bottomLeft;
    [SerializeField]
    private Transform m_bottomRight;

    private const int SPCACE_X = 419;
    /// <summary>
    /// Vertical step between new service labels under m_topLeft: the nth child sits at y =
    /// -(n-1)*82, so the third child is at -164.
    /// </summary>
    private const int SPACE_Y = 82;
    /// <summary>
    /// Maps each service type byte to the language id used for its label text; it is replaced on
    /// every NPC click.
    /// </summary>
    private Dictionary<byte, int> func;
    /// <summary>
    /// Pool of service labels reused across NPC clicks. It only grows; labels not needed for the
    /// current NPC are hidden, not removed.
    /// </summary>
    private List<UILabel> m_cloneLis;
    [SerializeField]
    private Transform m_center;
    /// <summary>
    /// The cloned NPC model currently on display; it is destroyed before the next one is made.
    /// </summary>
    private GameObject model;
    [SerializeField]
    private GameObject m_Transfer;
    [SerializeField]
    private GameObject[] m_TransferTable;
    // Use this for initialization
    void Awake()
    {
        func = new Dictionary<byte, int>();
        m_cloneLis = new List<UILabel>();
        // Subscribed in Awake and removed in OnDestroy, so clicks are heard for the whole lifetime
        // of the component.
        GameEventManager.instance.AddEvent<NpcDef>(GameEventEnum.Npc_Click, OnNpcClickCallBack);
    }

    void Start()
    {
        UIEventListener.Get(gameObject).onClick += CloseBtnCallBack;
    }

    void OnDestroy()
    {
        GameEventManager.instance.RemoveEvent<NpcDef>(GameEventEnum.Npc_Click, OnNpcClickCallBack);
        m_cloneLis.ForEach(x =>
        {
            UIEventListener.Get(x.gameObject).onClick -= ServicesCallBack;
            GameObject.DestroyImmediate(x);
        });
        UIEventListener.Get(gameObject).onClick -= CloseBtnCallBack;
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void CloseBtnCallBack(GameObject sender)
    {
        // Hides the transfer list first, so a reopened panel does not start with it showing.
        CloseTransfreCallBack();
        UIManager.instance.CloseUI<UINpcTalk>(PanelShowStyle.Nomal);

        // After closing, the AcceptTask guide is triggered for the first task in the list, if
        // there is one.
        if (TaskManager.instance.getList.Count > 0)
        {
            UGuideData.instance.TriggerGuide(GuideTriggerType.AcceptTask, TaskManager.instance.getList[0].taskId);
        }
    }

    public void CloseTransfreCallBack()
    {
        m_Transfer.SetActive(false);
    }

    public void TransfreCallBack(GameObject sender)
    {
        // The sender's name is a destination NPC id set by the Npc_Transfer case. TryParse writes
        // it straight into Helpers.instance.NpcMapID, which the delayed send below reads again. If
        // the parse fails, nothing is sent, but the panel still closes.
        if (int.TryParse(sender.name, out Helpers.instance.NpcMapID))
        {
            var npcDef = NpcDefManager.instance.GetDataByID(Helpers.instance.NpcMapID);

            var dreamlandDef = DreamlandDefManager.instance.GetDataByID(npcDef.m_map);
            // VIP gate: with m_vip 3 and a player VIP level of 1, a confirm hint asks for the gold
            // cost. With no dreamland entry, or a requirement the player meets, the request is
            // sent at once.
            if (dreamlandDef != null && dreamlandDef.m_vip > GameGlobalData.instance.playerData.m_vipLevel)
            {
                var hint = UIManager.instance.OpenUI<UICommonHint>();

                var mainStr = Helpers.instance.GetLanguageString(901053);

                // The first button (70002) only closes the hint. The second (70001) closes it and
                // then checks gold before sending.
                hint.SetHint(
                                HintType.TransmitVIP,
                                string.Format(mainStr, dreamlandDef.m_gold, dreamlandDef.m_name, "VIP" + dreamlandDef.m_vip),
                                Helpers.instance.GetLanguageString(70002),
                                () =>
                                {
                                    UIManager.instance.CloseUI<UICommonHint>();
                                }
                                , Helpers.instance.GetLanguageString(70001),
                                () =>
                                {
                                    UIManager.instance.CloseUI<UICommonHint>();
                                    // With too little gold, the no-gold notice is shown instead;
                                    // otherwise the request matches the direct path below.
                                    if (GameGlobalData.instance.playerData.m_gold < dreamlandDef.m_gold)
                                    {
                                        UIHelper.ShowNoGold();
                                    }
                                    else
                                    {
                                        ProtoNetWorkMessage.c2gs_pre_transport_by_npc session = new ProtoNetWorkMessage.c2gs_pre_transport_by_npc();
                                        session.npc_data_id = m_CurrentFunc.m_id;
                                        // npc_data_id is the definition id, and npc_id is the
                                        // runtime id of the NPC currently selected in NpcManager.
                                        session.npc_id = NpcManager.instance.CurrentNpc.m_info.m_ID;
                                        session.to_npc_data_id = Helpers.instance.NpcMapID;
                                        MapServer.instance.Send(session, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_transport_by_npc);
                                    }

                                });
            }
            else
            {
                ProtoNetWorkMessage.c2gs_pre_transport_by_npc session = new ProtoNetWorkMessage.c2gs_pre_transport_by_npc();
                session.npc_data_id = m_CurrentFunc.m_id;
                session.npc_id = NpcManager.instance.CurrentNpc.m_info.m_ID;
                session.to_npc_data_id = Helpers.instance.NpcMapID;
                MapServer.instance.Send(session, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_transport_by_npc);
            }
        }
        // These run right after the hint opens, before any button is pressed, so the talk panel is
        // already closed while the player decides.
        CloseTransfreCallBack();
        CloseBtnCallBack(sender);


    }

    //模块功能按钮事件
    private void ServicesCallBack(GameObject sender)
    {
        // Button names come from Enum.GetName in SetFunction, so they parse back to the same type;
        // a name that is not a member makes Enum.Parse throw.
        var type = (NpcServices_Type)Enum.Parse(typeof(NpcServices_Type), sender.name);

        // Every service except Transfer closes the panel first; Transfer keeps it open to show the
        // destination list.
        if (!type.Equals(NpcServices_Type.Npc_Transfer))
        {
            CloseBtnCallBack(sender);
        }

        switch (type)
        {
            case NpcServices_Type.Npc_Weapon:
            case NpcServices_Type.Npc_Equip:
            case NpcServices_Type.Npc_Drug:
            case NpcServices_Type.Npc_Accessories:
            case NpcServices_Type.Npc_Book:
                // Shop data is written before UIShop opens so the shop can read it.
                FunctionAtShop(m_CurrentFunc);
                UIShopData.m_NpcServericeType = type;
                UIManager.instance.OpenUI<UIShop>(PanelShowStyle.Nomal);
                break;
            case NpcServices_Type.Npc_Intensify:
                // Level gates: Intensify needs 10, Baptize 15, Inlay and Compound 20. Below the
                // gate, a language message is posted and no panel opens. The ShowThisPanel
                // argument 1 to 4 picks the forge tab.
                if (Helpers.level >= 10)
                {
                    UIManager.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal).ShowThisPanel(1);
                    UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, null);

                }
                else
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, LanguageManager.instance.GetValueById(70198));
                }
                break;
            case NpcServices_Type.Npc_Baptize:
                if (Helpers.level >= 15)
                {
                    UIManager.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal).ShowThisPanel(2);
                    UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, null);

                }
                else
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, LanguageManager.instance.GetValueById(70199));
                }
                break;
            case NpcServices_Type.Npc_JoinCopy:
                UIManager.instance.OpenUI<UICopy>(PanelShowStyle.Nomal);
                break;
            case NpcServices_Type.Npc_Transfer:
                m_Transfer.SetActive(true);
                // m_sell is decoded into destination NPC ids. With 2 ids and 4 slots, slots 0 and
                // 1 are shown and 2 and 3 stay hidden. A shown slot whose id has no def keeps its
                // previous name and text.
                var mapArr = Helpers.instance.NormalDecodeToInt(m_CurrentFunc.m_sell);
                for (int i = 0; i < m_TransferTable.Length; i++)
                {
                    m_TransferTable[i].SetActive(false);
                    if (mapArr.Length > i)
                    {
                        m_TransferTable[i].SetActive(true);
                       var npcDef = NpcDefManager.instance.GetDataByID(mapArr[i]);
                       if (npcDef != null)
                       {
                           m_TransferTable[i].name = npcDef.m_id.ToString();
                           m_TransferTable[i].transform.FindChild("Label").GetComponent<UILabel>().text = "[u]" + npcDef.m_uiname;
                       }
                    }
                }
                

                break;
            case NpcServices_Type.Npc_Inlay://镶嵌
                if (Helpers.level >= 20)
                {
                    UIManager.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal).ShowThisPanel(3);
                    UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, null);

                }
                else
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, LanguageManager.instance.GetValueById(70200));
                }
                break;
            case NpcServices_Type.Npc_Compound://合成
                if (Helpers.level >= 20)
                {
                    UIManager.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal).ShowThisPanel(4);
                    UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, null);

                }
                else
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, LanguageManager.instance.GetValueById(70200));
                }
                break;

            case NpcServices_Type.Npc_RankingList://排行榜
                UIManager.instance.OpenUI<UIRankingList>(PanelShowStyle.Nomal);
                break;
            case NpcServices_Type.Npc_Auction://拍卖行
                UIManager.instance.OpenUI<UIActionHouse>(PanelShowStyle.Nomal);
                break;

            // Npc_Talk and any other type without a case land here and post the 950182 message.
            default:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950182));
                break;

        }


    }

    private void OnNpcClickCallBack(NpcDef _def)
    {
        // A null def leaves the panel exactly as it was.
        if (_def == null)
        {
            return;
        }
        m_CurrentFunc = _def;
        m_normalBtn.SetActive(false);
        m_newBtn.SetActive(false);
        m_title.text = _def.m_name;
        // The model comes from NpcManager's current NPC, not from _def.
        CreateNpcModel();

        m_talk.text = _def.m_talk;
        func = Helpers.instance.DecodeToNpcServices(_def.m_function);
        SetFunction();
        CloseTransfreCallBack();
        // Count is the pool size, hidden labels included, so this fires only while the pool holds
        // one label. If that label is Npc_Talk and the NPC has no tasks, it is clicked
        // automatically, which closes the panel.
        if (m_cloneLis.Count == 1)
        {

            if ((int)(NpcServices_Type)Enum.Parse(typeof(NpcServices_Type), m_cloneLis[0].name) == (byte)NpcServices_Type.Npc_Talk)
            {
                if (TaskManager.instance.GetTaskListByNpc(_def.m_id).Count == 0)
                {
                    ServicesCallBack(m_cloneLis[0].gameObject);
                }

            }
        }
    }

    //设置功能按钮
    private void SetFunction()
    {
        // Copied into a list for indexing; button order follows the dictionary's enumeration
        // order.
        var _lis = new List<KeyValuePair<byte, int>>(func);
        m_cloneLis.ForEach(x =>
        {
            x.gameObject.SetActive(false);
        });
        //编译功能按钮
        for (int i = 0; i < _lis.Count; i++)
        {
            UILabel label;
            // Reused labels keep their position and their click handler; only their name and text
            // change.
            if (m_cloneLis.Count > i && m_cloneLis[i] != null)
            {
                m_cloneLis[i].gameObject.SetActive(true);
                m_cloneLis[i].name = Enum.GetName(typeof(NpcServices_Type), _lis[i].Key);
                m_cloneLis[i].text = string.Format("[u]{0}[/u]", Helpers.instance.GetLanguageString(_lis[i].Value));
            }
            else
            {
                label = (GameObject.Instantiate(m_newBtn) as GameObject).GetComponent<UILabel>();
                label.transform.parent = m_topLeft;
                label.name = Enum.GetName(typeof(NpcServices_Type), _lis[i].Key);
                // The position uses childCount after parenting, so the first child is at 0 and the
                // second at -82. Any other children of m_topLeft also count toward this.
                label.transform.localPosition = Vector3.zero + new Vector3(0, -((m_topLeft.childCount - 1) * SPACE_Y), 0);
                label.transform.localScale = Vector3.one;
                label.text = string.Format("[u]{0}[/u]", Helpers.instance.GetLanguageString(_lis[i].Value));
                label.gameObject.SetActive(true);
                UIEventListener.Get(label.gameObject).onClick += ServicesCallBack;
                m_cloneLis.Add(label);
            }
        }

        // Broadcasts NpcOnClick with the current NPC's definition id after the buttons are built.
        UITaskBroadcastEvent.instance.OnEvent<int>(TaskBroadcast.NpcOnClick, NpcManager.instance.CurrentNpc.m_def.m_id);


    }

    //商铺的处理
    private void FunctionAtShop(NpcDef _def)
    {
        //商铺的装备赋值
        var _lis = new List<ShopItemData>();
        // Each decoded number is used as an item id for one shop entry.
        var itemLis = Helpers.instance.NormalDecodeToInt(_def.m_sell);
        for (int i = 0; i < itemLis.Length; i++)
        {
            _lis.Add(new ShopItemData(new Item((int)itemLis[i])));
        }

        UIShopData.m_CurrentType = (int)UIShopData.ShopType_Current.NPC;
        UIShopData.m_NpcID = _def.m_id;
        UIShopData.m_ShopList = _lis;
    }

    //创建模型
    private void CreateNpcModel()
    {
        // Destroy is deferred to the end of the frame, so the old and new clones both exist until
        // then.
        if (model != null)
        {
            GameObject.Destroy(model);
        }
        if (NpcManager.instance.CurrentNpc.m_meshController != null)
        {
            var _model = GameObject.Instantiate(NpcManager.instance.CurrentNpc.m_meshController.gameObject) as GameObject;
            _model.transform.parent = m_center.transform;
            _model.transform.localPosition = Vector3.zero;
            // Default placement is turned 180° and scaled 200. NPCs of m_type 1 are instead moved
            // back 128, turned -135° and scaled 100; other types keep the default.
            _model.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            _model.transform.localScale = new Vector3(200, 200, 200);
            model = _model;
            foreach (var item in model.GetComponentsInChildren<Transform>(true))
            {
                // The true argument includes inactive descendants, so every part of the clone
                // moves to LayerDefault.UILayer.
                item.gameObject.layer = LayerDefault.UILayer;
            }
            if (_model != null)
            {
                var npc = NpcManager.instance.CurrentNpc;
                if (npc != null && npc.m_def != null)
                {
                    switch (npc.m_def.m_type)
                    {
                        //npc类型1静态2行走
                        case 1:
                            _model.transform.localPosition = Vector3.back * 128;
                            _model.transform.localRotation = Quaternion.Euler(new Vector3(0, -135, 0));
                            _model.transform.localScale = new Vector3(100, 100, 100);
                            break;
                    }
                }
            }
            _model = null;
        }
    }
}
