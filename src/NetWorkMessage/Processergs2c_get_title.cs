/*
 * Handles the title-gained reply by logging it and passing the message to
 * ActivityManager.instance.SetTitleState.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_get_title : ProcesserBase<gs2c_get_title, Processergs2c_get_title>
    {
        public const int ID = (int)GameCode.cmd_gs2c_get_title;

        public Processergs2c_get_title()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Unlike the open-title reply, this one does not update UTitleData.
            ActivityManager.instance.SetTitleState(m_ProtoObj);
        }
    }
}
