/*
 * Applies a single property update to any character found by player_id, and ignores unknown IDs.
 * For a player, an HP increase (type 6) updates the other-head UI, but only when that player is
 * the selected target. ChangeStates then runs with false. For a monster whose HP changes while the
 * selected target is a different monster, m_HP is written directly and BindMonsterHpInfoChang is
 * fired.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_player_single_property_sync : ProcesserBase<gs2c_player_single_property_sync, Processergs2c_player_single_property_sync>
    {
        public new const int ID = 12011;
        public Processergs2c_player_single_property_sync()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            // GetCharacter returns null for an ID not present in CharacterManager, and then
            // nothing happens.
            CharacterBase character = SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.player_id);
			if ( character != null )
			{
                if (character.m_info.m_objType.Equals(OBJECT_TYPE.NTYPE_PLAYER))
                {
                    if (m_ProtoObj.type.Equals(6))
                    {
                        // This compares against the old HP before ChangeStates; the event sends
                        // the new value.
                        if (character.m_info.m_HP < (int)m_ProtoObj.value)
                        {
                            // The HP event is sent only when this character is the one in
                            // m_seleteChatacter.
                            if (SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null && SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID == character.m_info.m_ID)
                            {
                                SingleInstance<UIEventManager>.instance.OnEvent<int, int>(UIEventEnum.OtherHeadHpInfoChange, (int)m_ProtoObj.value, character.m_info.m_maxHP);
                            }
                        }
                    }
                }
				// This runs for every type of character and property, after the player HP check
				// and before the monster branch.
				character.ChangeStates(m_ProtoObj.type, m_ProtoObj.value, false);
                if (character.m_info.m_objType.Equals(OBJECT_TYPE.NTYPE_MONSTER))
                {
                    if (m_ProtoObj.type.Equals(6))
                    {
                        // This passes when nothing is selected or when the selected character is
                        // someone else.
                        if (SingleInstance<GameGlobalData>.instance.m_seleteChatacter == null || SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID != character.m_info.m_ID)
                        {
                            // Together with the previous test, the selection must be a different
                            // monster. A null selection fails here, so nothing is sent.
                            if (SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null && SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_objType == OBJECT_TYPE.NTYPE_MONSTER)
                            {
                                // m_HP is set from the message after ChangeStates, and the event
                                // then sends that value with m_maxHP.
                                character.m_info.m_HP = (int)m_ProtoObj.value;
                                SingleInstance<UIEventManager>.instance.OnEvent<int, int>(UIEventEnum.BindMonsterHpInfoChang, character.m_info.m_HP, character.m_info.m_maxHP);
                            }
                        }
                    }
                }
            }
        
		}
    }
}
