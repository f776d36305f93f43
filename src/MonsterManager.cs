/*
 * Spawns, tracks and queries monsters driven by server messages. MonsterManager keeps monsters in
 * a dictionary by id; Create builds a unit, applies its state and optionally sends it toward its
 * first path point through MonsterBase.Move. MonsterBase turns move and stop messages into a
 * shared OtherMoveState fed with timed path segments, while Stop either ends the move, snaps to
 * the end point or queues idle after the remaining travel time. The query methods skip dead
 * monsters and measure distance from a given point.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;
using CommonConfig;
using ProtoNetWorkMessage;
public class MonsterBase : MessageCharacterController
{
    public MonsterBase()
	{
	}
	/// <summary>
	/// Clothes load from the model name, falling back to a default model when none is set.
	/// </summary>
	protected virtual void Start()
	{
		if(string.IsNullOrEmpty(m_info.m_modelName))
		{
			//没有模型就默认一个
			SetClothes("Monster_003_DaoCaoRen");
		}
		else
		{
			SetClothes(m_info.m_modelName);
		}
	}
    void DestroySelf()
    {
        CharacterManager.instance.DelCharacterUnit(m_info.m_ID);
    }
	/// <summary>
	/// An active move is first pinned at the current position 's_delayTime' ms in the past, then
	/// given the new segment. Duration is distance over speed in milliseconds: distance 10 at speed
	/// 5 ends 2000 ms after now. With no active move a new move node, stamped with startTime, is
	/// queued.
	/// </summary>
	public override void Move(Vector3 startPos, Vector3 endPos, long startTime, long endTime)
	{
        long delayTime = SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime - GameDefaultSet.s_delayTime;
        float distance = Vector3.Distance(startPos, endPos);
        OtherMoveState state = m_moveState;
        if (state != null)
        {
            state.PosNode(m_info.m_pos, m_info.m_pos, delayTime, delayTime, false);
        }
        else
        {
            ActionNode node1 = new ActionNode();
            state = new OtherMoveState();
            node1.m_state = state;
            node1.m_time = startTime;
            m_moveState = state;
            m_actionQueue.AddLast(node1);
        }
        state.PosNode(startPos, endPos, SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime, SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime + (long)(distance / m_info.m_speed * 1000.0f), true);

    }
    public override void Stop(Vector3 startPos, Vector3 endPos, long startTime, long endTime)
    {
        long delayTime = SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime - GameDefaultSet.s_delayTime;
        OtherMoveState state = m_moveState;
        if (state == null)
        {
            return ;
        }
        state.PosNode(m_info.m_pos, m_info.m_pos, delayTime, delayTime, false);
        float distance = Vector3.Distance(m_info.m_pos, endPos);
        // Within 1 unit the move stops and idles; beyond 5.5 the character snaps to endPos;
        // otherwise it finishes the walk. Example: 3 units at speed 2 adds 1500 ms and queues
        // idle.
        if (distance < 1.0f)
        {
            state.Stop();
            m_machine.NextState(new OtherIdleState());
        }
        else if (distance > 5.5f)
        {
            m_info.m_pos = endPos;
            transform.position = endPos;
        }
        else
        {
            float time = distance / m_info.m_speed;
            delayTime += (long)(time * 1000.0f);
            state.PosNode(startPos, endPos, delayTime, delayTime, true);
            m_actionQueue.AddLast(new ActionNode(new OtherIdleState(), SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime));
        }
        // m_moveState is cleared in every branch past the null check, so the next Move starts a
        // new node.
        m_moveState = null;
	}
}

public class MonsterManager : SingleInstance<MonsterManager> 
{
    private Dictionary<long, MonsterBase> m_dic;
    public MonsterManager() 
	{
        m_dic = new Dictionary<long, MonsterBase>();
	}
    public Dictionary<long, MonsterBase> dic
    {
        get
        {
            return m_dic;
        }
    }
    public CharacterBase Create(long id , gs2c_look_info_monster message)
    {
		// Duplicate ids return null and leave the existing monster in place.
		if (m_dic.ContainsKey(id))
		{
			return null;
		}
		MonsterBase char1 = UnityCommon.GameUnitCreater.CreateGameUnit<MonsterBase>();
		char1.m_info.SetInfo(message);
		char1.SwitchState(message.charstate);
		m_dic.Add(id, char1);

        if (message.posinfos.Count > 0)
        {
            // Only the first path point is used, converted to client space with zero as the third
            // input.
            Vector3 v = Vector3SCChange.S2C(message.posinfos[0].x, message.posinfos[0].y, 0);
            char1.Move(char1.m_info.m_pos, v,0 ,0);
        }
		return char1;
    }
	public MonsterBase Find(long id)
    {
		MonsterBase monster;
        m_dic.TryGetValue(id, out monster);
        return monster;
    }
	public bool Del(long id)
    {
		MonsterBase ret;
        if (m_dic.TryGetValue(id, out ret))
        {
            if(ret != null)
			{
				ret.Destroy();
			}
            m_dic.Remove(id);
            return true;
        }
        return false;
    }
    public void Clear()
    {
        foreach(var item in m_dic)
        {
            item.Value.Destroy();
        }
        m_dic.Clear();
    }

    public MonsterBase GetNear(Vector3 v, float range)
    {
        // distance starts at 20, so only live monsters within range and strictly closer than 20
        // can be chosen.
        float distance = 20.0f;
        MonsterBase target = null;
        foreach (var item in m_dic)
        {
			if(item.Value.m_bDead == true)
				continue;
            float dis = Vector3.Distance(item.Value.m_transform.position, v);
            if (dis <= range && dis < distance)
            {
                target = item.Value;
                distance = dis;
            }
        }
        return target;
    }
	/// <summary>
	/// Keeps live monsters whose species matches the task's kill or collection target (0 for other
	/// task types), sorts them by distance from v, and returns the nearest or null.
	/// </summary>
	public MonsterBase GetNear(Vector3 v ,float range ,Task task)
	{
		float distance = 20.0f;
		MonsterBase target = null;
		int target_species = 0;
		//先获取目标的ID
		if(task.taskType == CommonEnum.Task_Detail_Type.Kill)
		{
			//如果是要杀怪
			target_species = ((KillMonster)task.taskTarget).species;
		}
		else if(task.taskType == CommonEnum.Task_Detail_Type.Collection)
		{
			//收集物品
			target_species = ((Collection)task.taskTarget).objectId;
		}

		List<MonsterBase> moslist = new List<MonsterBase>();
        foreach (var item in m_dic)
        {
			if(item.Value.m_bDead == true)
				continue;
			//找到符合条件的怪物
			if(item.Value != null && item.Value.Info != null)
			{
				MonsterPropertyDef relationInfo = MonsterPropertyDefManager.instance.GetDataByID(item.Value.Info.m_configID);
				if(relationInfo != null && target_species==relationInfo.m_species_type)
				{
					moslist.Add(item.Value);
				}
			}
        }
		if(moslist.Count > 0)
		{
			//排序
			moslist.Sort(delegate(MonsterBase item1, MonsterBase item2)
			             {
				float abs1 =Vector3.Distance(item1.gameObject.transform.localPosition , v);
				float abs2 =Vector3.Distance(item2.gameObject.transform.localPosition , v); 
				return abs1 != abs2 ? Vector3.Distance(item1.gameObject.transform.localPosition , v).CompareTo(Vector3.Distance(item2.gameObject.transform.localPosition , v)) : 0;	
			});
			target = moslist[0];	
		}
		return target;
	}
	public void GetNearList(ref Dictionary<MessageCharacterController, float> dic, Vector3 v, float range)
	{
		if(dic == null)	return;
		foreach(var item in m_dic)
		{
			if(item.Value.m_bDead == true)
				continue;
			float dis = Vector3.Distance(item.Value.m_transform.position, v);
			if(dis <= range)
			{	
				// Dictionary.Add throws if a monster is already a key, so dic should not already
				// hold these monsters.
				dic.Add(item.Value, dis);
			}
		}
	}
    public List<MiniPosInfo> GetMonsterPos(float distance)
    {
        Vector3 objpos = MainCharacter.instance.m_control.transform.position;
        List<MiniPosInfo> infolist = new List<MiniPosInfo>();
        // Collects only monster-type entries strictly nearer than distance to the main character,
        // reporting each one's logical position.
        lock (m_dic)
        {
            foreach (MonsterBase mon in m_dic.Values)
            {
                if(mon == null || mon.m_info == null)
                {
                    continue;
                }
				if (mon.m_info.m_objType == OBJECT_TYPE.NTYPE_MONSTER)
				{
					if (Vector3.Distance(objpos, mon.m_transform.position) < distance)
					{
						infolist.Add(new MiniPosInfo(mon.m_info.m_pos, 2));
					}
				}
            }
        }
        return infolist;
    }
};
