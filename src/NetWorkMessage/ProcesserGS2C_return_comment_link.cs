#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_return_comment_link : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_return_comment_link, Processergs2c_return_comment_link>
    {
        public const int ID = 20032;

        public Processergs2c_return_comment_link()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            switch (m_ProtoObj.result)
            {
                case 0:
                    if (!string.IsNullOrEmpty(m_ProtoObj.linkStr))
                    {
                        SingleInstance.SingleInstance<CommentManager>.instance.commentURL = m_ProtoObj.linkStr;
                    }
                    SingleInstance.SingleInstance<CommentManager>.instance.SetCommentType(Comment_Type.WaitComment);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CommentCheck);
                    break;
                case 1:
                    SingleInstance.SingleInstance<CommentManager>.instance.SetCommentType(Comment_Type.WaitGetReward);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CommentCheck);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CommentStateChange);
                    break;
                case 2:
                    SingleInstance.SingleInstance<CommentManager>.instance.SetCommentType(Comment_Type.YetGetReward);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CommentCheck);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CommentStateChange);
                    break;
            }
        }

    }
}
