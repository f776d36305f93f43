/*
 * Logs the full bag list message and passes it unchanged to ItemManager.PackageListInit.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_bag_items : ProcesserBase<gs2c_bag_items, Processergs2c_bag_items>
    {
        public new const int ID = 16005;
        public Processergs2c_bag_items()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            ItemManager im = SingleInstance<GameGlobalData>.instance.playerData.m_items;

            // All parsing of the list happens inside PackageListInit. This processor only logs and
            // forwards.
            im.PackageListInit(m_ProtoObj);
        }
    }
}
