/*
 * A drop on the ground that shows its item name and icon and asks the server to pick it up when
 * the player walks close. DropItemManager spawns it and calls SetInfo. Awake parents it under
 * DropRoot and requests the shared "DropItem" model; MeshSetOver then fills in the label and icon
 * and places the drop after a half-second delay. Update checks the horizontal distance every frame
 * and sends c2gs_pick_up_item. During auto-fight, the player's pickup settings in LocallySaveFile,
 * applied by FilterDropItems, decide whether the drop is requested at all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;
using UnityCommon;
using UnityCommon.ResLoader;
using System;
using SingleInstance;
using RoleAutoAction;

namespace DropItems
{
    /// <summary>
    /// 地上的掉落物
    /// </summary>
    public class DropItem : GameUnitBase<DropItemMeshController>
    {
        private int m_itemID;   //道具ID
        private long m_serverID;    //服务器ID
        /// <summary>
        /// Server ID chosen by FilterDropItems; 0 means the current pickup settings exclude this
        /// item.
        /// </summary>
        private long m_pickServerID;    //实际拾取的服务器ID
        private Vector3 m_pos;  // 位置
        /// <summary>
        /// Stops the pickup request from being sent every frame while the player stays in range.
        /// </summary>
        private bool m_isSend;  // 是否发送服务器协议
        private bool m_pickOver;  // 是否可以拾取（fasle 玩家可以拾取 true 玩家不能拾取）
        private long m_ownerId; //所属玩家ID（0可以任意捡取）
        /// <summary>
        /// Once set it stays true; it is the value behind IsSend.
        /// </summary>
        private bool m_IsSendMsg;

        public int ItemID
        {
            get { return m_itemID; }
        }

        public Vector3 Pos
        {
            get { return m_pos; }
        }

        public ItemDef itemDef
        {
            get { return SingleInstance<ItemDefManager>.instance.GetDataByID(m_itemID); }
        }

        /// <summary>
        /// Worked out on every read by CanPickInfo from the owner ID.
        /// </summary>
        public bool CanPick { get { return CanPickInfo(); } }
        /// <summary>
        /// 是否发送拾取协议
        /// </summary>
        public bool IsSend { get { return m_IsSendMsg; } }

        

        public bool PickOver
        {
            get { return m_pickOver; }
            set { m_pickOver = value; }
        }


        #region RE_MONOBEHAVIOUR
        protected override void Awake()
        {
            base.Awake();
            name = "dropItem";
            // Copies the main camera's rotation so the label and icon face the view.
            transform.localRotation = Camera.main.transform.localRotation;
            transform.parent = DropRoot.instance.transform;
            InitResource("DropItem");

        }
        protected override void MeshSetOver()
        {
            ItemDef item = SingleInstance<ItemDefManager>.instance.GetDataByID(m_itemID);
            if (item == null)
            {
                return;
            }
            int itemIndex = item.m_id % 10; // 获取最后一位数 判断颜色
            string itemName = SwitchColorIndex(item.m_quality) + item.m_name;
            m_meshController.SetName(itemName);
            m_meshController.SetTexture(item.m_dropicon);

            // The height comes from the main character rather than the given position, so the drop
            // sits at the player's level.
            m_pos.y = MainCharacter.instance.transform.position.y;
            // Parks the drop far off-screen until the delayed coroutine moves it to m_pos.
            gameObject.transform.position = new Vector3(-10000, -10000, -10000);
            StartCoroutine(ShowDropWaitSeconds());
        }
        void Update()
        {
            Vector3 playerPos = MainCharacter.instance.m_control.m_info.m_pos;
            // Both heights are zeroed so only the horizontal distance counts.
            playerPos.y = 0;
            Vector3 dropPos = m_transform.position;
            dropPos.y = 0;

            float distance = Vector3.Distance(playerPos, dropPos);

            // A request is sent only within 0.8 units, and not while auto-moving.
            if (!m_isSend && distance < 0.8f && !AutoRealize.instance.AutoMoveState)
            {
                if (AutoRealize.instance.AutoFightState)
                {
                    // The filter is run again here so changes to the pickup settings since SetInfo
                    // take effect.
                    FilterDropItems(m_serverID, m_itemID);
                    if (m_pickServerID != 0)
                    {
                        m_isSend = true;
                        c2gs_pick_up_item msg = new c2gs_pick_up_item();
                        msg.item_id = m_pickServerID;
                        MapServer.instance.Send(msg, GameCode.cmd_c2gs_pick_up_item);
                        m_IsSendMsg = true;
                        UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Other, "pick up Item :" + m_serverID);
                    }
                }
                else
                {
                    // Outside auto-fight, every drop in range is requested whatever the pickup
                    // settings say.
                    m_isSend = true;
                    c2gs_pick_up_item msg = new c2gs_pick_up_item();
                    msg.item_id = m_serverID;
                    MapServer.instance.Send(msg, GameCode.cmd_c2gs_pick_up_item);
                    m_IsSendMsg = true;
                    UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Other, "pick up Item :" + m_serverID);
                }
            } else if (m_isSend && distance > 0.8f)
            {
                // Leaving range clears the guard, so walking back in sends the request again. At
                // exactly 0.8 neither branch runs.
                m_isSend = false;
            }
        }
        #endregion

        /// <summary>
        /// 获取服务器ID
        /// </summary>
        /// <param name="serverID"></param>
        /// <param name="itemID"></param>
        public void FilterDropItems(long serverID, int itemID)
        {
            // Reset first so an item whose setting is off does not keep an ID from an earlier
            // call.
            m_pickServerID = 0;
            ItemDef items = SingleInstance<ItemDefManager>.instance.GetDataByID(itemID);
            int itemType = items.m_type;// 获取物件大类
            switch (itemType)
            {
                case (int)ITEM_TYPE.DRUG_ITEM:
                    if (SingleInstance<LocallySaveFile>.instance.DrugPickup)
                    {
                        m_pickServerID = serverID;
                    }
                    break;
                case (int)ITEM_TYPE.NORMAL_ITEM:
                    if (SingleInstance<LocallySaveFile>.instance.PropPickup)
                    {
                        m_pickServerID = serverID;
                    }
                    break;
                case (int)ITEM_TYPE.COIN_ITEM:
                    if (SingleInstance<LocallySaveFile>.instance.MoneyPickup)
                    {
                        m_pickServerID = serverID;
                    }
                    break;
                case (int)ITEM_TYPE.EQUIP_ITEM:
                    // Equipment is filtered by quality; a quality outside the five listed leaves
                    // the ID at 0.
                    switch (items.m_quality)
                    {
                        case (int)CommonEnum.Item_Quality.White:
                            if (SingleInstance<LocallySaveFile>.instance.EquWhitePickup)
                            {
                                m_pickServerID = serverID;
                            }
                            break;
                        case (int)CommonEnum.Item_Quality.Green:
                            if (SingleInstance<LocallySaveFile>.instance.EquGreenPickup)
                            {
                                m_pickServerID = serverID;
                            }
                            break;
                        case (int)CommonEnum.Item_Quality.Blue:
                            if (SingleInstance<LocallySaveFile>.instance.EquBluePickup)
                            {
                                m_pickServerID = serverID;
                            }
                            break;
                        case (int)CommonEnum.Item_Quality.Violet:
                            if (SingleInstance<LocallySaveFile>.instance.EquPurplePickup)
                            {
                                m_pickServerID = serverID;
                            }
                            break;
                        case (int)CommonEnum.Item_Quality.Golden:
                            if (SingleInstance<LocallySaveFile>.instance.EquGoldPickup)
                            {
                                m_pickServerID = serverID;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    // Every other item type falls under the single OtherPickup setting.
                    if (SingleInstance<LocallySaveFile>.instance.OtherPickup)
                    {
                        m_pickServerID = serverID;
                    }
                    break;
            }
        }

        public void SetInfo(long serverID, Vector3 pos, int itemID, long OwnerId)
        {
            m_serverID = serverID;
            m_pos = pos;
            m_itemID = itemID;
            m_ownerId = OwnerId;
            // Works out m_pickServerID up front; Update works it out again before each auto-fight
            // request.
            FilterDropItems(serverID, itemID);
        }
        #region public method
        // 默认等待0.5秒后出现
        protected IEnumerator ShowDropWaitSeconds()
        {
            yield return new WaitForSeconds(.5f);
            gameObject.transform.position = m_pos;
        }
        #endregion
        #region private method
        /// <summary>
        /// Maps a quality value to the colour prefix put before the label text; unknown qualities
        /// get the same prefix as White.
        /// </summary>
        private string SwitchColorIndex(int index)
        {
            switch (index)
            {
                case (int)CommonEnum.Item_Quality.White:
                    return "[E2E2E2]";
                case (int)CommonEnum.Item_Quality.Green:
                    return "[09E127]";
                case (int)CommonEnum.Item_Quality.Blue:
                    return "[0F89E8]";
                case (int)CommonEnum.Item_Quality.Violet:
                    return "[B845E3]";
                case (int)CommonEnum.Item_Quality.Golden:
                    return "[E8DB0F]";
                default:
                    return "[E2E2E2]";
            }
        }
        #endregion


        private bool CanPickInfo()
        {
            // Owner 0 means anyone may pick the drop up.
            if (m_ownerId.Equals(0L))
                return true;
            if (m_ownerId.Equals(MainCharacter.instance.m_control.Info.m_ID))
                return true;
            // m_ownerId is also compared with the team ID, so a drop can belong to the player's
            // team.
            if (TeamManager.instance.HaveTeam() && TeamManager.instance.m_teamID.Equals(m_ownerId))
                return true;
            return false;
        }
    }
}
