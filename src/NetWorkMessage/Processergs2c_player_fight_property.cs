/*
 * Passes the whole fight-property message to the player data, which applies the changes.
 */
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_player_fight_property : ProcesserBase<ProtoNetWorkMessage.gs2c_player_fight_property, Processergs2c_player_fight_property>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_player_fight_property;

        public Processergs2c_player_fight_property() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            GameGlobalData.instance.playerData.FightPropertyChange(m_ProtoObj);
        }
    }
}
