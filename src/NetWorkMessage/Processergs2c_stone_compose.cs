using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// Gem compound reply (after the bag changes): the compound panel reads the gems again (GemCompoundRecaver false).
    /// </summary>
    public class Processergs2c_stone_compose : ProcesserBase<gs2c_stone_compose, Processergs2c_stone_compose>
    {
        public const int ID = (int)GameCode.cmd_gs2c_stone_compose;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.GemCompoundRecaver, false);
        }
    }
}
