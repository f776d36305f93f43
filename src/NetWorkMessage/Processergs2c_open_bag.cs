using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// Adds the opened slots to the bag and the warehouse, then tells both panels to unlock them.
    /// </summary>
    public class Processergs2c_open_bag : ProcesserBase<gs2c_open_bag, Processergs2c_open_bag>
    {
        public new const int ID = 16019;
        public Processergs2c_open_bag()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            ItemManager im = SingleInstance<GameGlobalData>.instance.playerData.m_items;
            im.CurGridNum += m_ProtoObj.add_grids;
            im.CurBoxNum += m_ProtoObj.add_grids;
            SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.UnlockPackage, m_ProtoObj.add_grids);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.UnlockPackage);
        }
    }
}
