/*
 * Handles a server update to an enemy entry. The whole message goes to
 * FriendManager.UpdateEnemyData, and unlike the add handler, no UI event is raised here.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_army_update : ProcesserBase<gs2c_army_update, Processergs2c_army_update>
    {
        public const int ID = (int)GameCode.cmd_gs2c_army_update;

        public Processergs2c_army_update()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FriendManager.instance.UpdateEnemyData(m_ProtoObj);
        }
    }
}
