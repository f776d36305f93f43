/*
 * Logs the message, then passes its whole list of copy cooldown records to CopyMapManager.Init.
 * Unlike the single-record update handler, it raises no UI event.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_all_copy_cd_info : ProcesserBase<gs2c_all_copy_cd_info, Processergs2c_all_copy_cd_info>
    {
        public const int ID = 	(int)NetMessageGS2C.GS2C_ALL_COPY_CD_INFO ;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            SingleInstance<CopyMapManager>.instance.Init(m_ProtoObj.copy_cd_infos );
        }
    }
}
