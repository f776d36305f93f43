/*
 * Handles the server's reset of online-time rewards by logging the message and calling
 * ActivityManager.ResetOnline; the message fields are not read, and no UI event is raised here.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_reset_online_award : ProcesserBase<gs2c_reset_online_award, Processergs2c_reset_online_award>
    {
        public const int ID = 27003;

        public Processergs2c_reset_online_award()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            ActivityManager.instance.ResetOnline();
        }
    }
}
