/*
 * Registry of spawned NPCs keyed by server object ID. Create builds an NPCBase from a server look
 * message and registers it, and Del and Clear destroy NPCs and unregister them. Lookups go by
 * object ID through the long overload of Find, or by config ID through the int overload. The
 * distance queries measure from the main character's position to fill minimap and auto-pick lists.
 * CurrentNpc holds the NPC last clicked.
 */
using SingleInstance;

public class NpcManager : SingleInstance<NpcManager>
{
    public NPCBase CurrentNpc { get; set; }

    /// <summary>
    /// Maps object ID to NPC; each ID appears at most once because Create refuses duplicates.
    /// </summary>
    private System.Collections.Generic.Dictionary<long, NPCBase> m_dic = new System.Collections.Generic.Dictionary<long, NPCBase>();

    public CharacterBase Create(long id, ProtoNetWorkMessage.gs2c_look_info_npc message)
    {
        // A duplicate spawn returns null instead of making a second NPC, so callers must handle
        // null.
        if (m_dic.ContainsKey(id))
        {
            return null;
        }

        NPCBase control = UnityCommon.GameUnitCreater.CreateGameUnit<NPCBase>();
        control.m_info.SetInfo(message);

        // The city name replaces the display name only when both city and league names are
        // present; NPCBase bases its enlarged collider and its worship check on the league name
        // set here.
        if (control != null && !string.IsNullOrEmpty(message.city_name) && !string.IsNullOrEmpty(message.league_name))
        {
            control.m_info.m_name = message.city_name;
            control.m_info.m_leagueName = message.league_name;
        }

        m_dic.Add(id, control);
        return control;
    }

    /// <summary>
    /// Searches by object ID and returns null when absent; an int argument binds to the overload
    /// below, which searches by config ID instead.
    /// </summary>
    public NPCBase Find(long id)
    {
        NPCBase control;
        m_dic.TryGetValue(id, out control);
        return control;
    }


    public bool Del(long id)
    {
        NPCBase control;
        if (m_dic.TryGetValue(id, out control))
        {
            // The NPC's object is destroyed before its entry is removed.
            control.Destroy();
            m_dic.Remove(id);
            return true;
        }

        return false;
    }

    public void Clear()
    {
        // Destroys every NPC and then empties the map; CurrentNpc is not reset.
        foreach (var e in m_dic)
        {
            e.Value.Destroy();
        }

        m_dic.Clear();
    }

    public NPCBase Find(int id)
    {
        NPCBase result = null;

        // Linear scan by config ID; when several NPCs share one config ID, the last one met in
        // dictionary order is returned.
        foreach (var iter in m_dic.Values)
        {
			if (iter.Info.m_configID == id)
				result = iter;
        }

        return result;
    }

    public System.Collections.Generic.List<MiniPosInfo> GetNpcPos(float distance)
    {
        UnityEngine.Vector3 pos = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.transform.position;
        System.Collections.Generic.List<MiniPosInfo> result = new System.Collections.Generic.List<MiniPosInfo>();
        lock (m_dic)
        {
            foreach (var iter in m_dic.Values)
            {
                if (iter == null || iter.m_info == null) continue;
                // Only objects typed as NPC are reported, each as a minimap point built with the
                // fixed second argument 3.
                if (iter.m_info.m_objType != OBJECT_TYPE.NTYPE_NPC) continue;
                if (UnityEngine.Vector3.Distance(pos, iter.m_info.m_pos) < distance)
                {
                    result.Add(new MiniPosInfo(iter.m_info.m_pos, 3));
                }
            }
        }

        return result;
    }

    public System.Collections.Generic.List<AutoPick.Picker> GetPickNpc(float distance)
    {
        UnityEngine.Vector3 pos = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.transform.position;
        System.Collections.Generic.List<AutoPick.Picker> result = new System.Collections.Generic.List<AutoPick.Picker>();
        foreach (var iter in m_dic.Values)
        {
            if (iter == null || iter.m_info == null || iter.m_def == null) continue;
            string[] arry = iter.m_def.m_function.Split(',');
            int fn;
            // TryParse means a malformed function field is skipped instead of throwing; code 3
            // marks pickable NPCs, as in NPCBase.OnClick, and each picker carries its distance.
            if (arry.Length > 0 && int.TryParse(arry[0], out fn) && fn == 3)
            {
                float d = UnityEngine.Vector3.Distance(pos, iter.m_info.m_pos);
                if (d < distance)
                {
                    result.Add(new AutoPick.Picker(iter, d));
                }
            }
        }

        return result;
    }

    public void SetState(int startNpcId, int endNpcId)
    {
        // Both NPCs are looked up by config ID through the int overload; either one may be absent
        // and is then skipped.
        NPCBase npc = Find(startNpcId);
        if (npc != null)
        {
            npc.SetState();
        }
        npc = Find(endNpcId);
        if (npc != null)
        {
            npc.SetState();
        }
    }
}
