/*
 * Shows either the nearby-player list or the friend list, chosen by the serialized type. It
 * refreshes on Start and on each Team_FriendOrNearyRef event that carries its own type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class UINearPlayer : MonoBehaviour
{
    [SerializeField]
    private UITeamPlayerList m_list;
    [SerializeField]
    private UITeamPlayerList m_flist;
    [SerializeField]
    private int type;

    private List<TeamMemberInfo> m_nearby = new List<TeamMemberInfo>();

    void Start()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.Team_FriendOrNearyRef, Ref);
        Ref(type);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.Team_FriendOrNearyRef, Ref);
    }

    void Ref(int mtype)
    {
        if (mtype != type)
            return;
        
        switch ((TabType)mtype)
        {
            case TabType.NearPlayers:
                // Assigning copies only the reference, so Sort reorders TeamManager's own
                // m_nearPlayers list.
                m_nearby = SingleInstance<TeamManager>.instance.m_nearPlayers;
                m_nearby.Sort(Comparison);
                m_list.Ref(m_nearby);
                break;
            case TabType.MyFriends:
                m_flist.Ref(SingleInstance<TeamManager>.instance.m_myFriends);
                break;
        }
    }

    /// <summary>
    /// Sorts ascending by level, with career breaking ties. For example, levels 30 and 25 put the
    /// level-25 player first; at equal level 30, career 1 comes before career 2.
    /// </summary>
    static int Comparison(TeamMemberInfo o1, TeamMemberInfo o2)
    {
        if (o1.m_level == o2.m_level)
        {
            return o1.m_career.CompareTo(o2.m_career);
        }
        return o1.m_level.CompareTo(o2.m_level);
    }
}
