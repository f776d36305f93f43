// Part of the stand-in for the game's login and game servers: what the client told it on the login path,
// kept in memory while the server runs: the accounts that logged in (each gets a user id, handed back in the
// login answer and used by the client to log in to the game server) and each user's roles, created with
// c2gs_create_player and deleted with c2gs_delete_player.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public class LoginState
    {
        private object m_lock = new object();
        private Dictionary<string, long> m_userIDs = new Dictionary<string, long>();
        private Dictionary<long, string> m_accounts = new Dictionary<long, string>();
        private Dictionary<long, List<JsonObject>> m_roles = new Dictionary<long, List<JsonObject>>();
        private long m_nextUserID = 1;
        private long m_nextPlayerID = 1;

        /// <summary>
        /// The user id of an account, given the next free one the first time the account is seen.
        /// </summary>
        public long UserID(string account)
        {
            lock (m_lock)
            {
                long userID;
                if (!m_userIDs.TryGetValue(account, out userID))
                {
                    userID = m_nextUserID++;
                    m_userIDs.Add(account, userID);
                    m_accounts.Add(userID, account);
                }
                return userID;
            }
        }

        /// <summary>
        /// The account of a user id, or null for an id this server did not hand out.
        /// </summary>
        public string Account(long userID)
        {
            lock (m_lock)
            {
                string account;
                m_accounts.TryGetValue(userID, out account);
                return account;
            }
        }

        /// <summary>
        /// Copies of the user's roles, oldest first.
        /// </summary>
        public JsonArray Roles(long userID)
        {
            lock (m_lock)
            {
                JsonArray roles = new JsonArray();
                foreach (JsonObject role in RoleList(userID))
                {
                    roles.Add(role.DeepClone());
                }
                return roles;
            }
        }

        /// <summary>
        /// Adds a role made of the creation request's fields (name, career, sex) with a new player_id, level 1
        /// and create_time now (seconds since 1970); returns a copy.
        /// </summary>
        public JsonObject CreateRole(long userID, JsonObject request)
        {
            lock (m_lock)
            {
                JsonObject role = new JsonObject();
                foreach (KeyValuePair<string, JsonNode> field in request)
                {
                    role[field.Key] = field.Value == null ? null : field.Value.DeepClone();
                }
                role["player_id"] = m_nextPlayerID++;
                role["level"] = 1;
                role["create_time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                RoleList(userID).Add(role);
                return (JsonObject)role.DeepClone();
            }
        }

        /// <summary>
        /// Removes the user's role with that player_id; false when the user has none.
        /// </summary>
        public bool DeleteRole(long userID, long playerID)
        {
            lock (m_lock)
            {
                return RoleList(userID).RemoveAll(r => PlayerID(r) == playerID) > 0;
            }
        }

        /// <summary>
        /// A copy of the user's role with that player_id, or null.
        /// </summary>
        public JsonObject FindRole(long userID, long playerID)
        {
            lock (m_lock)
            {
                JsonObject role = RoleList(userID).FirstOrDefault(r => PlayerID(r) == playerID);
                return role == null ? null : (JsonObject)role.DeepClone();
            }
        }

        /// <summary>
        /// The user id that has the role with that player_id, or 0.
        /// </summary>
        public long Owner(long playerID)
        {
            lock (m_lock)
            {
                foreach (KeyValuePair<long, List<JsonObject>> roles in m_roles)
                {
                    if (roles.Value.Any(r => PlayerID(r) == playerID))
                    {
                        return roles.Key;
                    }
                }
                return 0;
            }
        }

        private List<JsonObject> RoleList(long userID)
        {
            List<JsonObject> roles;
            if (!m_roles.TryGetValue(userID, out roles))
            {
                roles = new List<JsonObject>();
                m_roles.Add(userID, roles);
            }
            return roles;
        }

        private static long PlayerID(JsonObject role)
        {
            return role["player_id"].GetValue<long>();
        }
    }
}
