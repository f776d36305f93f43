/*
 * Handles the removal of an enemy: the player id goes to FriendManager.DeleteEnemyData, then
 * FriendDelete is raised with Friend_Option_Type.Enemy.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_del_army : ProcesserBase<gs2c_del_army, Processergs2c_del_army>
    {
        public const int ID = (int)GameCode.cmd_gs2c_del_army;

        public Processergs2c_del_army()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FriendManager.instance.DeleteEnemyData(m_ProtoObj.player_id);
            // Raised only after the deletion, and tagged Enemy so listeners can tell which list
            // changed.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendDelete, Friend_Option_Type.Enemy);
        }
    }
}
