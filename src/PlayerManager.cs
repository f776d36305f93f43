/*
 * Keeps every other player in the scene, keyed by ID, and decides whose mesh is drawn. m_dic holds
 * all players, and m_showingDic holds those counted as shown, capped by NeedShowNumber from the
 * display setting. Create and Del keep both maps in step through AddShowPlayer and
 * RemoveShowPlayer. A ShowPlayerTypeChange scene event rebuilds the shown set with team members
 * first and then the nearest players. The range queries read m_dic to build minimap points, the
 * nearest live target, or the targets that the current PK mode allows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;
using UnityCommon;
using SingleInstance;
using Scene;

public partial class PlayerManager : SingleInstance<PlayerManager>
{
    /// <summary>
    /// Distance entry used only to order players in SwitchPlayerOnChangeShowType.
    /// </summary>
    struct PlayerDistance
    {
        public float distance;
        public PlayerBase player;
        public long id;
    }
    Dictionary<long, PlayerBase> m_dic;
    /// <summary>
    /// Subset of m_dic whose meshes are counted as shown; its size is compared against
    /// NeedShowNumber.
    /// </summary>
    Dictionary<long, PlayerBase> m_showingDic;
    public PlayerManager()
    {
        m_dic = new Dictionary<long, PlayerBase>();
        m_showingDic = new Dictionary<long, PlayerBase>();
        // Subscribed once here, so later setting changes re-run the shown-player selection.
        SceneEventManager.instance.AddEvent(SceneEventEnum.ShowPlayerTypeChange, ShowPlayerTypeChange);
    }
    public Dictionary<long, PlayerBase> players { get { return m_dic; } }

    public CharacterBase Create(long id, gs2c_look_info_player message)
    {
        // A known ID is not created again and returns null, so callers must handle null.
        if (m_dic.ContainsKey(id))
            return null;
        PlayerBase player = GameUnitCreater.CreateGameUnit<PlayerBase>();  
        player.m_info.SetInfo(message);
        player.SwitchStateWhenStart(message.charstate);

        // On FightLand maps, each created player also gets an ArenaRobot component with its fight
        // data set up.
        if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
        {
            ArenaRobot Robot = player.gameObject.AddComponent<ArenaRobot>();
            if (Robot != null)
                Robot.InitFightData();
        }

        // Only the first entry of posinfos is used as the move target, converted from server to
        // client coordinates with a zero third axis.
        if (message.posinfos.Count > 0)
        {
            Vector3 p = Vector3SCChange.S2C(message.posinfos[0].x, message.posinfos[0].y, 0);
            player.Move(player.m_info.m_pos, p, 0,0);
        }
        m_dic.Add(id, player);
        AddShowPlayer(player);
        return player;
    }

    public PlayerBase Find(long id)
    {
        PlayerBase player;
        m_dic.TryGetValue(id, out player);
        return player;
    }
    public bool Del(long id)
    {
        PlayerBase player;
        if (m_dic.TryGetValue(id, out player))
        {
            // Runs before Destroy and Remove so that a shown player's slot can be handed to the
            // next unshown player.
            RemoveShowPlayer(player);
            player.Destroy();
            m_dic.Remove(id);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Unlike Del, no slot is handed on here, since both maps are emptied after every player is
    /// destroyed.
    /// </summary>
    public void Clear() 
    {
        foreach (KeyValuePair<long, PlayerBase> kvp in m_dic)
        {
            kvp.Value.Destroy();
        }
        m_showingDic.Clear();
        m_dic.Clear();
    }
    public List<MiniPosInfo> GetPlayerPos(float distance)
    {
        List<MiniPosInfo> list = new List<MiniPosInfo>();
        Vector3 MianPos = MainCharacter.instance.m_control.transform.position;
        // Only objects of type NTYPE_PLAYER strictly closer than distance to the main character's
        // transform are returned, each tagged with 1. Null players or null info are skipped.
        lock(m_dic)
        {
            foreach (PlayerBase per in m_dic.Values)
            {
                if (per == null || per.m_info == null)
                    continue;
                if (per.m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER && Vector3.Distance(MianPos, per.m_info.m_pos) < distance)
                    list.Add(new MiniPosInfo(per.m_info.m_pos, 1));    
            }
        }
        return list;     
    }
    public PlayerBase GetNear(Vector3 v, float range)
    {
        // dis starts at 20, so a player is returned only when closer than both range and 20. With
        // range 30, a player at 25 is skipped, and null is returned if no one is nearer.
        float dis = 20;
        PlayerBase p = null;
        foreach (var v1 in m_dic)
        {
            if (v1.Value.m_bDead)
                continue;
            float f = Vector3.Distance(v1.Value.m_transform.position, v);
            if (f <= range && f < dis)
            {
                p = v1.Value;
                dis = f;
            }
        }
        return p;
    }

    /// <summary>
    /// Adds each live player in range that the main player's PK mode allows, keyed by player with
    /// its distance. Peace adds nothing, Troops skips team members, Faction skips players in the
    /// same league unless the main character has no league, All adds everyone, and Shane adds
    /// players whose pkValue reaches PkValueInterval[1][0]. Dictionary.Add throws if a player is
    /// already a key, so dic must not hold these players.
    /// </summary>
    public void GetNearList(ref Dictionary<MessageCharacterController, float> dic, Vector3 v, float range)
    {
        if (dic == null)
            return;
        switch (GameGlobalData.instance.playerData.m_info.m_pkState)
        {
            case (int)CommonEnum.PK_Model.Peace_Model:
                break;
            case (int)CommonEnum.PK_Model.Troops_Model:
                {
                    List<long> list = TeamManager.instance.GetMemberList();
                    foreach (var v1 in m_dic)
                    {
                        if (v1.Value.m_bDead)
                            continue;
                        float f = Vector3.Distance(v1.Value.m_transform.position, v);
                        if (f <= range && !list.Contains(v1.Key))
                            dic.Add(v1.Value, f);
                    }
                }
                break;
            case (int)CommonEnum.PK_Model.Faction_Model:
                {
                    foreach (var v1 in m_dic)
                    {
                        if (v1.Value.m_bDead)
                            continue;
                        float f = Vector3.Distance(v1.Value.m_transform.position, v);
                        if (f > range)
                            continue;
                        if (string.IsNullOrEmpty(MainCharacter.instance.m_control.m_info.m_leagueName) || !v1.Value.m_info.m_leagueName.Equals(MainCharacter.instance.m_control.m_info.m_leagueName))
                            dic.Add(v1.Value, f);
                    }
                }
                break;
            case (int)CommonEnum.PK_Model.All_Model:
                {
                    foreach (var v1 in m_dic)
                    {
                        if (v1.Value.m_bDead)
                            continue;
                        float f = Vector3.Distance(v1.Value.m_transform.position, v);
                        if (f <= range)
                            dic.Add(v1.Value, f);
                    }
                }
                break;
            case (int)CommonEnum.PK_Model.Shane_Model:
                {
                    foreach (var v1 in m_dic)
                    {
                        if (v1.Value.m_bDead)
                            continue;
                        float f = Vector3.Distance(v1.Value.m_transform.position, v);
                        if (f <= range && v1.Value.m_info.m_pkValue >= Helpers.instance.PkValueInterval[1][0])
                            dic.Add(v1.Value, f);
                    }
                }
                break;
        }
    }

    public void ShowPlayerTypeChange() 
    {
        // The caps are 16 for High, 10 for Mid and 4 for Low. Turning meshes off passes 0, which
        // hides every player.
        if (GameGlobalData.instance.m_isShowPlayerMesh)
        {
            switch (GameGlobalData.instance.ShowPlayerType)
            {
                case SettingTogType.High:
                    SwitchPlayerOnChangeShowType(16);
                    break;
                case SettingTogType.Mid:
                    SwitchPlayerOnChangeShowType(10);
                    break;
                case SettingTogType.Low:
                    SwitchPlayerOnChangeShowType(4);
                    break;
            }
        }
        else
        {
            SwitchPlayerOnChangeShowType(0);
        }
    }
    /// <summary>
    /// Rebuilds m_showingDic: first up to num team members found in m_dic, then the nearest players
    /// by distance from the main character until num are shown; the rest are hidden. For example,
    /// num 4 with two team members present shows both of them plus the two nearest others.
    /// </summary>
    void SwitchPlayerOnChangeShowType(int num) 
    {
        m_showingDic.Clear();
        List<long> teamList = TeamManager.instance.GetMemberList();//一定要显示得组队列表
        int count = 0;
        foreach (var key in teamList)
        {

            if (count < num)
            {
                PlayerBase player = null;
                if (m_dic.TryGetValue(key, out player))
                {
                    m_showingDic.Add(key, player);
                    player.ShowMesh(GameGlobalData.instance.m_isShowPlayerMesh);
                    count ++;
                }
            }
            else 
            {
                break;
            }
        }
        Vector3 mainPaler = MainCharacter.instance.m_control.m_info.m_pos;
        List<PlayerDistance> list = new List<PlayerDistance>();

        #region 获取距离排序
        // Insertion sort: each entry goes before the first strictly farther one, so entries at
        // equal distances keep m_dic enumeration order.
        foreach (var v in m_dic)
        {
            float _calc = Vector3.Distance(mainPaler, v.Value.m_info.m_pos);
            PlayerDistance p = new PlayerDistance();
            p.distance = _calc;
            p.player = v.Value;
            p.id = v.Key;
            if (list.Count > 0)
            {
                int index = 0;
                bool bFind = false;
                foreach (PlayerDistance info in list)
                {
                    if (info.distance > _calc)
                    {
                        list.Insert(index, p);
                        bFind = true;
                        break;
                    }
                    index++;
                }
                if (!bFind)
                    list.Add(p);
            }
            else
            {
                list.Add(p);
            }
        }
        #endregion

        #region 根据距离排序显示
        // Players already taken, such as team members, are skipped without using up a slot.
        foreach(var p in list)
        {
            if(count < num)
            {
                if(!m_showingDic.ContainsKey(p.id))
                {
                    m_showingDic.Add(p.id, p.player);
                    p.player.ShowMesh(GameGlobalData.instance.m_isShowPlayerMesh);
                    count++;
                }
            }
            else
            {
                // Players already in m_showingDic, such as team members shown above, stay visible
                // when they come after the cap is reached.
                if (!m_showingDic.ContainsKey(p.id))
                    p.player.ShowMesh(false);
            }
        }
        #endregion
    }

    void AddShowPlayer(PlayerBase player)
    {
        // Below the cap, the player is only recorded and its mesh is left as created. At the cap,
        // a non-team player is hidden; with a cap of 0, every new player is hidden.
        int needTypeNum = NeedShowNumber();
        if (m_showingDic.Count >= needTypeNum)
        {
            // Eviction needs the shown count to reach the cap; a team member then evicts the
            // non-team players being shown.
            if (TeamManager.instance.HaveID(player.m_info.m_ID) && (m_showingDic.Count >= needTypeNum && needTypeNum != 0))
            {
                List<long> list = new List<long>(m_showingDic.Keys);
                foreach (var l in list)
                {
                    if (!TeamManager.instance.HaveID(l))
                    {
                        m_showingDic[l].ShowMesh(false);//被挤出来的人隐藏
                        m_showingDic.Remove(l);
                    }
                }
            }
            else
            {
                player.ShowMesh(false);
            }
        }
        else 
        {
            m_showingDic.Add(player.m_info.m_ID, player);
        }
    }
    void RemoveShowPlayer(PlayerBase player)
    {
        int needTypeNum = NeedShowNumber();
        // Only a shown player frees a slot. The slot goes to the first player in m_dic enumeration
        // order that is not yet shown, not to the nearest one, and that player's mesh is turned
        // on.
        if (m_showingDic.ContainsKey(player.m_info.m_ID))
        {
            List<long> list = new List<long>(m_dic.Keys);
            foreach (var l in list)
            {
                if (!m_showingDic.ContainsKey(l))
                {
                    m_showingDic.Add(l, m_dic[l]);
                    m_dic[l].ShowMesh(true);
                    break;
                }
            }
            m_showingDic.Remove(player.m_info.m_ID);
        }
    }
    /// <summary>
    /// Must stay in step with the caps in ShowPlayerTypeChange.
    /// </summary>
    int NeedShowNumber() 
    {
        if (GameGlobalData.instance.m_isShowPlayerMesh)
        {
            switch (GameGlobalData.instance.ShowPlayerType)
            {
                case SettingTogType.High:
                    return 16;
                case SettingTogType.Mid:
                    return 10;
                case SettingTogType.Low:
                    return 4;
                default:
                    // Any other setting value allows one shown player, though ShowPlayerTypeChange
                    // does not rebuild the shown set for it.
                    return 1;
            }
        }
        return 0;
    }
}
