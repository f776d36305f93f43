/*
 * Merges activity definitions sent by the server into the ActivityDefManager table, so later
 * lookups by id see the server's values. Each entry is looked up by id. An unknown id gets a fresh
 * ActivityDef inserted into the manager's data dictionary. Every field of the found or new
 * definition is then overwritten from the message. Definitions that are absent from the message
 * are left untouched.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using DataCenter;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_activity_data : ProcesserBase<gs2c_activity_data, Processergs2c_activity_data>
    {
        public const int ID = 27020;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            foreach (activity_data activityNode in m_ProtoObj.data)
            {
                ActivityDef activityDefinition = SingleInstance<ActivityDefManager>.instance.GetDataByID(activityNode.id);
                // An id not yet known is created and registered under that id before it is filled,
                // so the field copy below handles new and existing definitions the same way.
                if (activityDefinition == null)
                {
                    activityDefinition = new ActivityDef();
                    activityDefinition.m_iD = activityNode.id;
                    SingleInstance<ActivityDefManager>.instance.data.Add(activityDefinition.m_iD, activityDefinition);
                }
                if (activityDefinition != null)
                {
                    // Fields are replaced, not merged, so an existing definition takes the
                    // message's values for every field listed here.
                    activityDefinition.m_name = activityNode.name;
                    activityDefinition.m_type = activityNode.type;
                    activityDefinition.m_detailType = activityNode.detail_type;
                    activityDefinition.m_order = activityNode.order;
                    activityDefinition.m_alwaysShow = activityNode.always_show;
                    activityDefinition.m_content = activityNode.content;
                    activityDefinition.m_level = activityNode.level;
                    activityDefinition.m_time = activityNode.time;
                    activityDefinition.m_times = activityNode.times;
                    activityDefinition.m_reward = activityNode.reward;
                    activityDefinition.m_details = activityNode.details;
                    activityDefinition.m_mapId = activityNode.mapId;
                    activityDefinition.m_args = activityNode.args;
                }
            }
        }
    }
}
