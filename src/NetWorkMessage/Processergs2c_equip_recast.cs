using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// Recast reply: the recast holes of the item go to the recast panel (EquipRecostResult).
    /// </summary>
    public class Processergs2c_equip_recast : ProcesserBase<gs2c_equip_recast, Processergs2c_equip_recast>
    {
        public const int ID = (int)GameCode.cmd_gs2c_equip_recast;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<UIEventManager>.instance.OnEvent<IList<recast_prop>, long, int>(UIEventEnum.EquipRecostResult, m_ProtoObj.recasts, m_ProtoObj.equip_id, m_ProtoObj.pos);
        }
    }
}
