/*
 * Turns the login server's game-server list into ServerData objects grouped by region name, plus a
 * second list of the servers whose level field is above zero, each list sorted by descending id.
 * Init clears and refills the same two collection instances, so references a caller took earlier
 * from servers or yetRoleServers see the new contents. Init also preselects choiceServer from the
 * message's last_game_server, and callers may overwrite it later. ipPort holds whatever selection
 * reply was last passed to ChoiceServerSuccess.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using CommonEnum;

/// <summary>
/// Read-only snapshot of one gameserverinfo entry, with its integer flags turned into bools and its
/// career and sex ints cast to enums.
/// </summary>
public class ServerData 
{
    private int m_id;
    private string m_name;
    private int m_state;
    private string m_description;
    private bool m_isExist;
    private Career_Type m_career;
    private Sex_Type m_sex;
    private int m_level;
    private string m_playerName;
    private bool m_isNew;
    private string m_areaName;

    public ServerData(gameserverinfo data)
    {
        m_id = data.id;
        m_name = data.name;
        m_state = data.status;
        m_description = data.desc;
        // is_exist and is_new are integer flags; any positive value becomes true, and zero or a
        // negative value becomes false.
        m_isExist = data.is_exist > 0 ? true : false;
        // The cast does no range check, so a value outside Career_Type or Sex_Type is stored as it
        // is.
        m_career = (Career_Type)data.career;
        m_sex = (Sex_Type)data.sex;
        m_level = data.level;
        m_playerName = data.player_name;
        m_isNew = data.is_new > 0 ? true : false;
        m_areaName = data.region_name;
    }

    public int id
    {
        get { return m_id; }
    }

    public string name
    {
        get { return m_name; }
    }

    public int state
    {
        get { return m_state; }
    }

    public string description
    {
        get { return m_description; }
    }

    public bool isExist
    {
        get { return m_isExist; }
    }

    public Career_Type career
    {
        get { return m_career; }
    }

    public Sex_Type sex
    {
        get { return m_sex; }
    }

    public int level
    {
        get { return m_level; }
    }

    public string playerName
    {
        get { return m_playerName; }
    }

    public bool isNew
    {
        get { return m_isNew; }
    }

    public string areaName
    {
        get { return m_areaName; }
    }
}

public class ServerDataManager : SingleInstance.SingleInstance<ServerDataManager>
{
    /// <summary>
    /// Keyed by region_name; a key is created the first time a server from that region appears in
    /// the list.
    /// </summary>
    private Dictionary<string, List<ServerData>> m_servers;
    /// <summary>
    /// Servers with a level above zero, across all regions, kept apart from the per-region lists.
    /// </summary>
    private List<ServerData> m_yetRoleServers;

    private ServerData m_choiceServer;
    private ProtoNetWorkMessage.ls2c_sel_gameserver_ret m_ip;

    public ServerDataManager()
    {
        m_servers = new Dictionary<string, List<ServerData>>();
        m_yetRoleServers = new List<ServerData>();
    }
    public Dictionary<string, List<ServerData>> servers
    {
        get
        {
            return m_servers;
        }
    }

    public List<ServerData> yetRoleServers
    {
        get
        {
            return m_yetRoleServers;
        }
    }

    public ServerData choiceServer
    {
        get { return m_choiceServer; }
        set { m_choiceServer = value; }
    }

    public ls2c_sel_gameserver_ret ipPort
    {
        get { return m_ip; }
    }

    public void Init(ls2c_gameserverlist_ret msg)
    {
        // Both collections are cleared first, so calling Init again replaces the old list instead
        // of adding to it.
        m_servers.Clear();
        m_yetRoleServers.Clear();

        gameserverinfo data = null;
        for (int i = 0; i < msg.game_servers.Count; i++)
        {
            data = msg.game_servers[i];

            if (!m_servers.ContainsKey(data.region_name))
            {
                m_servers.Add(data.region_name, new List<ServerData>());
            }
            // A server with level above zero gets a second, separate ServerData in
            // m_yetRoleServers, so the same server appears as two distinct objects in the two
            // collections.
            m_servers[data.region_name].Add(new ServerData(data));

            if (data.level > 0)
            {
                m_yetRoleServers.Add(new ServerData(data));
            }
        }

        foreach (List<ServerData> list in m_servers.Values)
        {
            list.Sort(Comparison);
        }
        m_yetRoleServers.Sort(Comparison);

        // With an empty game_servers list GetServer returns null, so choiceServer ends up null.
        data = GetServer(msg, msg.last_game_server);
        if (data != null) m_choiceServer = new ServerData(data);
        else m_choiceServer = null;
    }

    /// <summary>
    /// Walks game_servers in order and stops at the first entry whose id equals serverId.
    /// </summary>
    private gameserverinfo GetServer(ls2c_gameserverlist_ret msg, int serverId)
    {
        gameserverinfo data = null;
        for (int i = 0; i < msg.game_servers.Count; i++)
        {
            data = msg.game_servers[i];
            if (data.id == serverId)
            {
                break;
            }
        }
        return data;
    }

    public void ChoiceServerSuccess(ProtoNetWorkMessage.ls2c_sel_gameserver_ret msg)
    {
        m_ip = msg;
    }

    /// <summary>
    /// Compares s1 against s0, which reverses the usual order and sorts by descending id; ids 3, 7,
    /// 5 come out as 7, 5, 3.
    /// </summary>
    private static int Comparison(ServerData s0, ServerData s1)
    {
        return s1.id.CompareTo(s0.id);
    }
}
