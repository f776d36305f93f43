/*
 * Applies an equipment change for a player. The local player's change goes wholly to
 * EquipMents.SetEquipMent. For a remote MessageCharacterController, part 1 sets the body config
 * and model name and rebuilds the model mesh, and part 5 sets the weapon config and rebuilds the
 * weapon mesh. Other parts change nothing on the character. MessageProperties.SetData for 1, 2 and
 * 3 runs on every path.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_sync_equip_event : ProcesserBase<gs2c_sync_equip_event, Processergs2c_sync_equip_event>
    {
        public new const int ID = 17006;
        public Processergs2c_sync_equip_event()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            // A player_id equal to the local ID is handled entirely by SetEquipMent.
            if (m_ProtoObj.player_id.Equals(SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID))
            {
                EquipMents em = SingleInstance<GameGlobalData>.instance.playerData.m_equips;
                em.SetEquipMent(m_ProtoObj);
            }
            else
            {
                // The `as` cast yields null for missing characters and for other controller types,
                // and both are skipped.
                MessageCharacterController character = SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.player_id) as MessageCharacterController;
                if (character != null)
                {
                    if (m_ProtoObj.part.Equals(1))
                    {
                        // m_configID is set before the lookup, so it takes the new ID even when no
                        // ItemDef is found.
                        character.m_info.m_configID = m_ProtoObj.equip_data_id;
                        ItemDef item = SingleInstance<ItemDefManager>.instance.GetDataByID(m_ProtoObj.equip_data_id);
                        if (item != null)
                        {
                            // m_equipMesh is the default model name and stays in place when
                            // m_usecareer is not 0.
                            character.m_info.m_modelName = item.m_equipMesh;
                            if (item.m_usecareer.Equals(0))
                            {
                                // For an item with m_usecareer 0, NormalDecode splits m_equipMesh
                                // into one entry per career. The entry is chosen by career minus
                                // 1, so career 2 takes t[1].
                                string[] t = SingleInstance<Helpers>.instance.NormalDecode(item.m_equipMesh);
                                switch (character.m_info.m_career)
                                {
                                    case 1:
                                        character.m_info.m_modelName = t[0];
                                        break;
                                    case 2:
                                        character.m_info.m_modelName = t[1];
                                        break;
                                    case 3:
                                        character.m_info.m_modelName = t[2];
                                        break;
                                    default:
                                        // A career outside 1 to 3 leaves an empty model name.
                                        character.m_info.m_modelName = string.Empty;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // With no ItemDef for the ID, the character falls back to the career's
                            // initial model constant.
                            switch (character.m_info.m_career)
                            {
                                case 1:
                                    character.m_info.m_modelName = CONST.ZSINIT_MODEL;
                                    break;
                                case 2:
                                    character.m_info.m_modelName = CONST.FSINIT_MODEL;
                                    break;
                                case 3:
                                    character.m_info.m_modelName = CONST.DSINIT_MODEL;
                                    break;
                                default:
                                    character.m_info.m_modelName = string.Empty;
                                    break;
                            }
                        }
                        // ChangeModelMesh runs on every part 1 path, after m_modelName has been
                        // settled.
                        character.ChangeModelMesh();
                    }
                    else
                    {
                        if (m_ProtoObj.part.Equals(5))
                        {
                            // Only the weapon config ID is stored. ChangeWeaponMesh is left to
                            // work out the mesh from it.
                            character.m_info.m_weaponConfigID = m_ProtoObj.equip_data_id;
                            character.ChangeWeaponMesh();
                        }
                    }

                }
            }

            // These three refreshes run for local and remote players alike, and also when the
            // character was not found.
            SingleInstance<MessageProperties>.instance.SetData(1);
            SingleInstance<MessageProperties>.instance.SetData(2);
            SingleInstance<MessageProperties>.instance.SetData(3);
        }
    }
}
