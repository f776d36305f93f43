using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// Break-down reply (after the bag changes): an open shop lists its tab again (ShopItemChange).
    /// </summary>
    public class Processergs2c_equip_decompose : ProcesserBase<gs2c_equip_decompose, Processergs2c_equip_decompose>
    {
        public const int ID = (int)GameCode.cmd_gs2c_equip_decompose;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            if (SingleInstance<Helpers>.instance.IsCurrentShop)
            {
                SingleInstance<UIEventManager>.instance.OnEvent<byte>(UIEventEnum.ShopItemChange, UIShopData.m_CurrentType);
            }
        }
    }
}
