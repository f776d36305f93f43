#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_announcement : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_announcement, Processergs2c_announcement>
    {
        public const int ID = 32009;

        public Processergs2c_announcement()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            SingleInstance.SingleInstance<NoticeDataManager>.instance.notice.Clear();
            for (int i = 0; i < m_ProtoObj.announcement_list.Count; i++)
            {
                SingleInstance.SingleInstance<NoticeDataManager>.instance.notice.Add(new NoticeData(i, m_ProtoObj.announcement_list[i].title, m_ProtoObj.announcement_list[i].content_title, m_ProtoObj.announcement_list[i].content, m_ProtoObj.announcement_list[i].type));
            }
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UINotice>();
        }

    }
}
