/*
 * On a successful NPC transport reply, stores the target map id and the player's position
 * converted through Vector3SCChange.S2C, then calls SceneHelper.ChangeSceneByEnterNpc. Any other
 * ret value is only logged. Unlike the transport-point handler, it sets no changing-map flag.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
	public class Processergs2c_pre_transport_by_npc : ProcesserBase<gs2c_pre_transport_by_npc, Processergs2c_pre_transport_by_npc>
	{
		public const int ID = (int)NetMessageGS2C.GS2C_PRE_TRANSPORT_BY_NPC;
		public override void process ()
		{
			DebugHelper.Log (DebugTypeEnum.ZentaDor, m_ProtoObj.GetType ().Name + " : " + m_ProtoObj.ToString ());

			if (m_ProtoObj.ret == (int)ResultCode.HM_SUCCESSED) {				
				SingleInstance <GameGlobalData>.instance.mapData.m_mapID = m_ProtoObj.map_data_id;
				SingleInstance <GameGlobalData>.instance.playerData.m_info.m_pos = Vector3SCChange.S2C (m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z);
				SceneHelper.ChangeSceneByEnterNpc ();
			}
		}
	}
}
