/*
 * Logs a money change and hands the whole message to PlayerData.MoneyChange.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_money_changed : ProcesserBase<gs2c_money_changed, Processergs2c_money_changed>
    {
        public new const int ID = 16015;
        public Processergs2c_money_changed()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            PlayerData pd = SingleInstance<GameGlobalData>.instance.playerData;

            // MoneyChange receives the raw protobuf object and reads its fields itself.
            pd.MoneyChange(m_ProtoObj);
        }
    }
}
