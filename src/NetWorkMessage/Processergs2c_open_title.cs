/*
 * Handles the title open reply: UTitleData first builds the owned titles from the message, then
 * ActivityManager sets the title state from it.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_open_title : ProcesserBase<gs2c_open_title, Processergs2c_open_title>
    {
        public const int ID = (int)GameCode.cmd_gs2c_open_title;

        public Processergs2c_open_title()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            UTitleData.instance.InitHaveTitleByMsg(m_ProtoObj);
            // Runs after UTitleData is filled, so anything SetTitleState reads from UTitleData is
            // already current.
            ActivityManager.instance.SetTitleState(m_ProtoObj);
        }
    }
}
