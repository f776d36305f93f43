/*
 * Keeps every pet by ID in one map, and the main character's pets in a second map. Create, Del and
 * Clear keep the two maps in step. GetNear searches every living pet, while HavePet searches only
 * the main character's pets.
 */
using System.Collections.Generic;

using eTimerType = CommonEnum.Timer_Type;

using UnityCommon;
using UnityEngine;

using ProtoNetWorkMessage;

public class PetManager : SingleInstance.SingleInstance<PetManager>
{
    private Dictionary<long, PetBase> m_dic;
    private Dictionary<long, PetBase> m_list;//所有主角的宠物

    public PetManager()
	{
		m_dic = new Dictionary<long, PetBase>();
        m_list = new Dictionary<long, PetBase>();
	}

	public CharacterBase Create(long id, gs2c_look_info_pet message)
	{
        // A duplicate ID creates nothing and returns null.
        if (m_dic.ContainsKey(id))
		{

			return null;
		}
		PetBase machine = GameUnitCreater.CreateGameUnit<PetBase>();
		machine.m_info.SetInfo(message);
        machine.petType = message.pet_type;
        machine.masterId = message.master_id;
		machine.SwitchStateWhenStart(message.charstate);
        // Only the first path point is used. The times of 0 are ignored, because PetBase.Move
        // times the move itself.
        if (message.posinfos.Count > 0)
        {
            Vector3 target = Vector3SCChange.S2C(message.posinfos[0].x, message.posinfos[0].y, 0);
            machine.Move(machine.m_info.m_pos, target, 0, 0);
        }
       
		m_dic.Add(id, machine);
        // Whether a pet belongs to the main character is decided only once, here at creation.
        if (message.master_id == MainCharacter.instance.m_control.Info.m_ID && !m_list.ContainsKey(id))
        {
            m_list.Add(id, machine);
        }
        return machine;
	}

    public PetBase Find(long id)
    {
        PetBase p = null;
        m_dic.TryGetValue(id ,out p);
        return p;
    }

    public bool Del(long id)
	{
		// Removal from the main character's map happens even when the ID is missing from the full
		// map.
		if (m_list.ContainsKey(id))
		{
			m_list.Remove(id);
		}

		PetBase cb = null;
		if (m_dic.TryGetValue(id, out cb))
		{
			// A null entry is still removed from the map and counts as a successful delete.
			if (cb != null)
            cb.Destroy();
            m_dic.Remove(id);
            return true;
		}
        return false;
	}

    /// <summary>
    /// Both the full map and the main character's pet map are emptied here.
    /// </summary>
    public void Clear()
	{
		foreach(var v in m_dic)
		{
			v.Value.Destroy();
		}
		m_dic.Clear();
		m_list.Clear();
	}

    public PetBase GetNear(Vector3 v, float range)
    {
        // Returns the first living pet within range in dictionary enumeration order, which need
        // not be the closest.
        foreach (var vi in m_dic)
        {
            if (vi.Value.m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE))
            {
                continue;
            }
            float dis = Vector3.Distance(vi.Value.m_info.m_pos, v);
            if (dis <= range)
            {
                return vi.Value;
            }
        }
        return null;
    }

    public bool HavePet(int petType)
    {
        foreach(var v in m_list.Values)
        {
            if(v.petType == petType)
            {
                return true;
            }
        }
        return false;
    }
}
