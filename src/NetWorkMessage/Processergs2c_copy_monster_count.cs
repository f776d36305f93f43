/*
 * Sends a kill-count update either to the purgatory data or to the copy-map counters, depending on
 * the current map type.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_copy_monster_count : ProcesserBase<ProtoNetWorkMessage.gs2c_copy_monster_count, Processergs2c_copy_monster_count>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_copy_monster_count;

        public Processergs2c_copy_monster_count() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            switch (SceneHelper.s_currentMapType)
            {
                case CommonEnum.Map_Type.Tower:
                    // The type is also sent with the progress event, so listeners know which
                    // counter changed.
                    CurrentPurgatoryData.instance.UpdateNumber(m_ProtoObj.type, m_ProtoObj.count);
                    UIEventManager.instance.OnEvent(UIEventEnum.PurgatoryProgressUpdate,m_ProtoObj.type);
                    break;
                case CommonEnum.Map_Type.TeamTower:
                    break;
                default:
                    // The count overwrites the entry for this type rather than adding to it; a
                    // message with count 5 for type 2 sets m_NumberNow[2] to 5.
                    CopyMapManager.instance.m_NumberNow[m_ProtoObj.type] = m_ProtoObj.count;
                    UIEventManager.instance.OnEvent(UIEventEnum.CopyMap_RefreshNumber);
                    break; 
            }
        }
    }
}
