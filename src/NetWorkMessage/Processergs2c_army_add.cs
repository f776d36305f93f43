/*
 * Handles a server notice of a new enemy. The army entry is added to FriendManager's enemy list,
 * then FriendAdd is raised with the Enemy option so listeners know that list changed.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_army_add : ProcesserBase<gs2c_army_add, Processergs2c_army_add>
    {
        public const int ID = (int)GameCode.cmd_gs2c_army_add;

        public Processergs2c_army_add()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FriendManager.instance.AddEnemyData(m_ProtoObj.army);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendAdd, Friend_Option_Type.Enemy);
        }
    }
}
