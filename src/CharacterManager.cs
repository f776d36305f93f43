/*
 * Keeps a dictionary of units by info id alongside the player, monster, pet and NPC managers.
 * Creation asks the matching type manager for the unit and then indexes it. Deletion drops the
 * index entry and then asks each manager in turn. Lookup by id ignores the index: it checks the
 * main character first and then the managers. Only the range query reads the index, so it sees
 * only units created through this class.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using System.Collections.Generic;
using SingleInstance;

public class CharacterManager : SingleInstance<CharacterManager> 
{
    Dictionary<long, CharacterBase> m_players = null;

    public CharacterManager()
    {
        m_players = new Dictionary<long, CharacterBase>();
    }

    public  bool  CreateCharacterUnit(long id, gs2c_look_info_player message)
    {

        CharacterBase newPlayer = PlayerManager.instance.Create(id, message);
        // A null unit from the type manager returns false and leaves the index unchanged; the
        // monster, pet and NPC creators follow the same pattern.
        if (newPlayer == null)
            return false;
        // Keyed by the info id, not the id argument; a repeated id replaces the existing
        // index entry with the unit the type manager has just created.
        m_players[newPlayer.m_info.m_ID] = newPlayer;
        return true;

    }

    public  bool CreateMonsterUnit(long id, gs2c_look_info_monster message)
    {
        CharacterBase newPlayer = MonsterManager.instance.Create(id, message);
        if (newPlayer == null)
            return false;
        m_players[newPlayer.m_info.m_ID] = newPlayer;
        return true;
    }

    public  bool CreatePetUnit(long id, gs2c_look_info_pet message)
    {
        CharacterBase newPlayer = PetManager.instance.Create(id, message); 
        if (newPlayer == null)
            return false;
        m_players[newPlayer.m_info.m_ID] = newPlayer;
        return true;
    }

    public  bool CreateNPCUnit(long id, gs2c_look_info_npc message)
    {
        CharacterBase newPlayer = NpcManager.instance.Create(id, message);
        if (newPlayer == null)
            return false;
        m_players[newPlayer.m_info.m_ID] = newPlayer;
        return true;
    }

    /// <summary>
    /// The index entry is removed whether or not a manager owns the id. Managers are tried in the
    /// order player, monster, NPC, pet, stopping at the first whose Del returns true; the pet
    /// result is not checked.
    /// </summary>
    public void DelCharacterUnit(long id)
    {
        if (m_players.ContainsKey(id))
        {
            m_players.Remove(id);
        }
        if (PlayerManager.instance.Del(id))
            return;

        if (MonsterManager.instance.Del(id))
            return;

        if (NpcManager.instance.Del(id))
            return;

        PetManager.instance.Del(id);
    }

    public CharacterBase GetCharacter(long id)
    {
        // The main character's controller is matched before any manager is asked, so its id
        // resolves to that controller. The managers are then searched in the order player,
        // monster, pet, NPC, which differs from the deletion order.
        if (MainCharacter.instance != null && MainCharacter.instance.m_control != null && MainCharacter.instance.m_control.m_info.m_ID == id)
            return MainCharacter.instance.m_control;
        MessageCharacterController comp = PlayerManager.instance.Find(id);
        if (comp != null)
            return comp;
        comp = MonsterManager.instance.Find(id);
        if (comp != null)
            return comp;
        comp = PetManager.instance.Find(id);
        if (comp != null)
            return comp;
        comp = NpcManager.instance.Find(id);
        if (comp != null)
            return comp;

        return null;
    }

    /// <summary>
    /// Empties the index and all four managers, so units stay neither indexed nor findable through
    /// GetCharacter.
    /// </summary>
    public void Clear()
    {
        m_players.Clear();
        PlayerManager.instance.Clear();
        MonsterManager.instance.Clear();
        NpcManager.instance.Clear();
        PetManager.instance.Clear();
    }

    /// <summary>
    /// Linear scan of the index with an inclusive bound: with range 5, a unit exactly 5 away is
    /// returned. The result is an empty list when nothing is in range.
    /// </summary>
    public List<CharacterBase> GetNearCharacters(Vector3 v, float range)
    {
        List<CharacterBase> characters = new List<CharacterBase>();
        foreach (var i in m_players)
        {
            float dis = Vector3.Distance(i.Value.m_info.m_pos, v);
            if (dis <= range)
                characters.Add(i.Value);
        }
        return characters;
    }
}
