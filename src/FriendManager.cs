/*
 * Keeps the friend, pending-request, nearby-player, enemy and recent collections in one singleton
 * and updates them from server messages. FirstRequestInit asks the map server for the friend list.
 * Init rebuilds every collection from the reply and marks the manager initialised, and later add,
 * refresh and delete calls patch single entries found by player id. FriendData holds one player's
 * fields, filled from a friend_info message or from explicit values; EnemyData fills the same
 * fields from an army_info message. Adds and refreshes re-sort the friend, nearby and enemy lists
 * so that higher online-state values come first.
 */
using System;
using System.Collections.Generic;
using SingleInstance;
using ProtoNetWorkMessage;

/// <summary>
/// Fields are public so that EnemyData's constructor can write them directly. The manager reads
/// them through the getters and changes them through the Set methods.
/// </summary>
public class FriendData
{
    public long m_friendId;
    public string m_name;
    public int m_level;
    public CommonEnum.Career_Type m_career = CommonEnum.Career_Type.Warrior;
    public CommonEnum.Sex_Type m_sex = CommonEnum.Sex_Type.Male;
    public int m_fighting;
    public CommonEnum.Camp_Type m_camp;
    public Online_State_Type m_online;
    private Friend_Option_Type m_option;

    /// <summary>
    /// With null data only the option is stored, and the other fields keep their defaults (Warrior,
    /// Male, zero, null name). EnemyData relies on this by passing null and then filling the fields
    /// itself.
    /// </summary>
    public FriendData(friend_info data, Friend_Option_Type option)
    {
        if (data != null)
        {
            m_friendId = data.player_id;
            m_name = data.name;
            m_level = data.level;
            // Raw numeric message fields are cast to enums without a range check, so an unlisted
            // value is kept as that bare number.
            m_career = (CommonEnum.Career_Type)data.career;
            m_sex = (CommonEnum.Sex_Type)data.sex;
            m_fighting = data.fight;
            m_camp = (CommonEnum.Camp_Type)data.camp_id;
            m_online = (Online_State_Type)data.online;
        }
        m_option = option;
    }

    /// <summary>
    /// Sex is set to Female and camp to None here because neither is a parameter of this
    /// constructor.
    /// </summary>
    public FriendData(long playerId, CommonEnum.Career_Type career, string name, int level, int fighting, Online_State_Type online, Friend_Option_Type option)
    {
        m_friendId = playerId;
        m_name = name;
        m_level = level;
        m_career = career;
        m_sex = CommonEnum.Sex_Type.Female;
        m_fighting = fighting;
        m_camp = CommonEnum.Camp_Type.None;
        m_online = online;
        m_option = option;
    }

    public long friendId { get { return m_friendId; } }
    public string name { get { return m_name; } }
    public int level { get { return m_level; } }
    public CommonEnum.Career_Type career { get { return m_career; } }
    public CommonEnum.Sex_Type sex { get { return m_sex; } }
    public int fighting { get { return m_fighting; } }
    public CommonEnum.Camp_Type camp { get { return m_camp; } }
    public Online_State_Type online { get { return m_online; } }
    public Friend_Option_Type option { get { return m_option; } }

    public void SetLevel(int level)
    {
        m_level = level;
    }

    public void SetFight(int fighting)
    {
        m_fighting = fighting;
    }

    /// <summary>
    /// Takes the raw camp number from an update message and casts it the same way the constructor
    /// does.
    /// </summary>
    public void SetCamp(int camp)
    {
        m_camp = (CommonEnum.Camp_Type)camp;
    }

    public void SetOnline(int online)
    {
        m_online = (Online_State_Type)online;
    }
}

public class EnemyData : FriendData
{
    public EnemyData(army_info _info) :
        base(null, Friend_Option_Type.Enemy)
    {
        m_friendId = _info.player_id;
        m_name = _info.name;
        m_level = _info.level;
        m_career = (CommonEnum.Career_Type)_info.career;
        m_sex = (CommonEnum.Sex_Type)_info.sex;
        m_fighting = _info.fight;
        m_camp = (CommonEnum.Camp_Type)_info.camp_id;
        m_online = (Online_State_Type)_info.online;
    }
}

public class FriendManager : SingleInstance<FriendManager>
{
    private List<FriendData> m_friend;
    private List<FriendData> m_validate;
    private List<FriendData> m_nearby;
    private List<EnemyData> m_enemydata;
    /// <summary>
    /// Keyed by string rather than player id. Init is the only method here that changes it, and it
    /// only clears it.
    /// </summary>
    private Dictionary<string, FriendData> m_recent;

    /// <summary>
    /// Set only at the end of Init. Until a reply has been processed, every FirstRequestInit call
    /// sends another list request.
    /// </summary>
    private bool m_init = false;
    private Friend_Option_Type m_mainOption = Friend_Option_Type.Friend;

    public FriendManager()
    {
        m_friend = new List<FriendData>();
        m_validate = new List<FriendData>();
        m_nearby = new List<FriendData>();
        m_enemydata = new List<EnemyData>();
        m_recent = new Dictionary<string, FriendData>();
    }

    /// <summary>
    /// These getters return the live collections, so callers see later sorts and removals and can
    /// modify the collections directly.
    /// </summary>
    public List<FriendData> friend { get { return m_friend; } }
    public List<FriendData> validate { get { return m_validate; } }
    public List<FriendData> nearby { get { return m_nearby; } }
    public List<EnemyData> enemydata { get { return m_enemydata; } }
    public Dictionary<string, FriendData> recent { get { return m_recent; } }

    private float m_time;
    public float time { get { return m_time; } set { m_time = value; } }

    private bool m_isExistNewValidate;
    /// <summary>
    /// Raised by Init when the reply has pending requests and by ValidateRefresh for a new request;
    /// only the setter clears it.
    /// </summary>
    public bool isExistNewValidate { get { return m_isExistNewValidate; } set { m_isExistNewValidate = value; } }

    public Friend_Option_Type mainOption { get { return m_mainOption; } set { m_mainOption = value; } }

    public void FirstRequestInit()
    {
        if (!m_init)
        {
            ProtoNetWorkMessage.c2gs_friend_list msg = new ProtoNetWorkMessage.c2gs_friend_list();
            MapServer.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_friend_list);
        }
    }

    /// <summary>
    /// Replaces every collection from a full friend-list reply. Friends are sorted, requests keep
    /// server order, nearby is rebuilt from players in view, enemies are sorted, and recent is
    /// emptied. The reminder event fires after the requests are loaded, so a listener reading
    /// isExistNewValidate sees the new value.
    /// </summary>
    public void Init(gs2c_friend_list friends)
    {
        FriendData fd = null;
        m_friend.Clear();
        for (int i = 0; i < friends.friend_list.Count; i++)
        {
            fd = new FriendData(friends.friend_list[i], Friend_Option_Type.Friend);
            m_friend.Add(fd);
        }
        m_friend.Sort(Comparison);

        m_validate.Clear();
        for (int i = 0; i < friends.apply_list.Count; i++)
        {
            fd = new FriendData(friends.apply_list[i], Friend_Option_Type.Validate);
            m_validate.Add(fd);
        }
        m_isExistNewValidate = m_validate.Count > 0;

        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendReminder);

        NearbyRefresh();

        m_enemydata.Clear();
        for (int i = 0; i < friends.army_list.Count; i++)
        {
            m_enemydata.Add(new EnemyData(friends.army_list[i]));
        }
        m_enemydata.Sort(Comparison);

        m_recent.Clear();

        m_init = true;
    }

    /// <summary>
    /// Makes an entry for every player the PlayerManager currently tracks except the local player.
    /// Fields the player info lacks get fixed values: Male, online, and the message's default camp.
    /// </summary>
    public void NearbyRefresh()
    {
        Dictionary<long, PlayerBase> playerList = PlayerManager.instance.players;
        m_nearby.Clear();
        foreach (PlayerBase player in playerList.Values)
        {
            if (player.m_info.m_ID != Helpers.playerInfo.m_ID)
            {
                friend_info fi = new friend_info();
                fi.player_id = player.m_info.m_ID;
                fi.name = player.m_info.m_name;
                fi.level = player.m_info.m_level;
                fi.career = player.m_info.m_career;
                fi.sex = (byte)CommonEnum.Sex_Type.Male;
                fi.fight = player.m_info.m_fightIngcapacity;
                fi.online = (byte)Online_State_Type.isOnline;
                FriendData fd = new FriendData(fi, Friend_Option_Type.Nearby);
                m_nearby.Add(fd);
            }
        }
        m_nearby.Sort(Comparison);
    }

    /// <summary>
    /// There is no duplicate check, so adding an id already in the list produces two entries;
    /// HaveFriend can test for this first.
    /// </summary>
    public void AddFriend(friend_info friend)
    {
        FriendData fd = new FriendData(friend, Friend_Option_Type.Friend);
        m_friend.Add(fd);
        m_friend.Sort(Comparison);
    }

    /// <summary>
    /// A field of -1 means unchanged, so level 30 with fight -1 updates only the level. An unknown
    /// id is ignored, but the list is still re-sorted.
    /// </summary>
    public void FriendRefresh(gs2c_friend_update friend)
    {
        FriendData fd = Get(m_friend, friend.player_id);
        if (fd != null)
        {
            if (friend.level != -1)
            {
                fd.SetLevel(friend.level);
            }
            if (friend.fight != -1)
            {
                fd.SetFight(friend.fight);
            }
            if (friend.camp_id != -1)
            {
                fd.SetCamp(friend.camp_id);
            }
            if (friend.online != -1)
            {
                fd.SetOnline(friend.online);
            }
        }
        m_friend.Sort(Comparison);
    }

    public void FriendDelete(long friendId)
    {
        FriendData fd = Get(m_friend, friendId);
        if (fd != null)
        {
            m_friend.Remove(fd);
        }
    }

    /// <summary>
    /// A known request id gets all four fields overwritten, with no -1 skip here. A new id is
    /// inserted at the front, so the newest request is listed first, and it raises the new-request
    /// flag.
    /// </summary>
    public void ValidateRefresh(friend_info friend)
    {
        FriendData fd = Get(m_validate, friend.player_id);
        if (fd != null)
        {
            fd.SetCamp(friend.camp_id);
            fd.SetFight(friend.fight);
            fd.SetLevel(friend.level);
            fd.SetOnline(friend.online);
        }
        else
        {
            fd = new FriendData(friend, Friend_Option_Type.Validate);
            m_validate.Insert(0, fd);
            m_isExistNewValidate = true;
        }
    }

    public void ValidateDelete(long friendId)
    {
        FriendData fd = Get(m_validate, friendId);
        if (fd != null)
        {
            m_validate.Remove(fd);
        }
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching id. It returns null for a null
    /// list or when no entry matches.
    /// </summary>
    private FriendData Get(List<FriendData> list, long playerId)
    {
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].friendId == playerId)
                {
                    return list[i];
                }
            }
        }
        return null;
    }

    public bool HaveFriend(long firendId)
    {
        for (int i = 0; i < m_friend.Count; i++)
        {
            if (m_friend[i].friendId == firendId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Orders by online value descending, then by level descending, then by career ascending. With
    /// equal online state, levels 40 and 35 put 40 first; at equal level, career 1 comes before
    /// career 3.
    /// </summary>
    private static int Comparison(FriendData c0, FriendData c1)
    {
        if (c0.online == c1.online)
        {
            if (c0.level == c1.level)
            {
                return ((int)c0.career).CompareTo((int)c1.career);
            }
            return c1.level.CompareTo(c0.level);
        }
        return ((int)c1.online).CompareTo((int)c0.online);
    }

    /// <summary>
    /// Enemies are ordered by online value alone. List.Sort is unstable, so entries with equal
    /// online state may swap places on each sort.
    /// </summary>
    private static int Comparison(EnemyData c0, EnemyData c1)
    {
        return ((int)c1.online).CompareTo((int)c0.online);
    }

    public void AddEnemyData(army_info _info)
    {
        EnemyData fd = new EnemyData(_info);
        m_enemydata.Add(fd);
        m_enemydata.Sort(Comparison);
    }

    public void DeleteEnemyData(long _playerID)
    {
        EnemyData fd = m_enemydata.Find(x => x.friendId.Equals(_playerID));
        if (fd != null)
            m_enemydata.Remove(fd);
    }

    /// <summary>
    /// Level, fight and camp treat -1 as unchanged, but the online state is applied
    /// unconditionally.
    /// </summary>
    public void UpdateEnemyData(gs2c_army_update _msg)
    {
        EnemyData fd = m_enemydata.Find(x => x.friendId.Equals(_msg.player_id));
        if (fd!=null)
        {
            if (_msg.level != -1)
            { fd.SetLevel(_msg.level); }
            if (_msg.fight != -1)
            { fd.SetFight(_msg.fight); }
            if (_msg.camp_id != -1)
            { fd.SetCamp(_msg.camp_id); }
            fd.SetOnline(_msg.online);
        }
 
        m_enemydata.Sort(Comparison);
    }
}
