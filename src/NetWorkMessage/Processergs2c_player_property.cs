/*
 * Loads the player's full property snapshot into the camp, buff, player, guild and wing stores.
 */
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_player_property : ProcesserBase<ProtoNetWorkMessage.gs2c_player_property, Processergs2c_player_property>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_player_property;

        public Processergs2c_player_property() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // Clearing before the Add below makes the message's buffs replace the old ones instead
            // of adding to them.
            MainCharacterBuffs.instance.Clear();
            CampManager.instance.m_campID               = m_ProtoObj.camp_id;
            CampManager.instance.SetMilitary(m_ProtoObj.military_rank);
            CampManager.instance.m_honor                = m_ProtoObj.honor;
            CampManager.instance.m_feats                = m_ProtoObj.feats;
            MainCharacterBuffs.instance.Add(m_ProtoObj.buffs);
            // Init gets the whole message, while the camp, guild and wing fields around it are
            // copied one by one.
            GameGlobalData.instance.playerData.Init(m_ProtoObj);
            GuildInfo.instance.Leagueid = m_ProtoObj.league_id;
            GuildInfo.instance.m_role = m_ProtoObj.league_role;
            GameGlobalData.instance.playerData.m_wingLevelValue = m_ProtoObj.wing_value;
        }
    }
}
