/*
 * Handles the active-info server message: it logs the message's type name and text on the Activity
 * debug channel, then hands the whole message to ActivityManager.SetActivity.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_active_info : ProcesserBase<gs2c_active_info, Processergs2c_active_info> 
    {
        public const int ID = 20002;

        public Processergs2c_active_info() 
        {
        }
        
        public override void process() 
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            ActivityManager.instance.SetActivity(m_ProtoObj);
        }
    }
}
