/*
 * Adds a dropped item to DropItemManager when the server reports one in view. It passes the id,
 * the item data id, the owner id and the x, y position converted through Vector3SCChange.S2C with
 * z set to 0.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
	public class Processergs2c_look_info_item : ProcesserBase<gs2c_look_info_item, Processergs2c_look_info_item>
	{
		public const int ID = 	(int)NetMessageGS2C.GS2C_LOOK_INFO_ITEM ;
		public override void process()
		{
			DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());


			Vector3 pos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, 0);
			SingleInstance<DropItemManager>.instance.Add(m_ProtoObj.id, pos, m_ProtoObj.item_data_id, m_ProtoObj.owner_id);
		}
	}
}
