/*
 * Drives the guild member tab: it redraws the member rows and offers dissolve and exit actions.
 * Init rebuilds the rows from GuildInfo.m_memberInfo when it is called directly or when
 * Guild_Ref_Member is raised; the event is subscribed in Awake and removed in OnDestroy. Both
 * actions check the caller's guild role. Dissolve is allowed only for role 2 and sends request
 * type 5 after confirmation. Exit refuses role 2 with a notice; any other role confirms and then
 * sends type 3. Every dialog button closes UICommonHint.
 */
using UnityEngine;

public class UIMemberFace : MonoBehaviour
{
   [SerializeField]
   private UIMemberList m_node;
   private void Awake()
   {
       SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_Ref_Member, Init);
   }
   private void OnDestroy()
   {
       SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_Ref_Member, Init);
   }
   public void Init()
   {
       // The dictionary values are copied into a new List because Ref takes a List; rows follow
       // the enumeration order of Values.
       m_node.Ref(new System.Collections.Generic.List<GuildMemberInfo>(SingleInstance.SingleInstance<GuildInfo>.instance.m_memberInfo.Values));
   }
   public void Dissolve()
   {
       // Only role 2 may dissolve; every other role gets a notice and no request is sent.
       if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role == 2)
       {
           string titiel = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70164);   //解散公会后将无法恢复，确认解散？
           string determine = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001);    //确定
           string cancel = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002);    //取消
           // The request is built and sent only inside the confirm delegate, so cancelling sends
           // nothing.
           SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancle, titiel, determine, delegate { ProtoNetWorkMessage.c2gs_op_role_league msg = new ProtoNetWorkMessage.c2gs_op_role_league(); msg.type = 5; SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_op_role_league); SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }, cancel, delegate { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
       }
       else
       {
           SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70153));  //你无权进行该操作
       } 
   }
   public void Exit()
   {
       // Role 2 cannot leave; it gets a one-button notice and no request is sent.
       if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role == 2)
       {
           string contxt = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70154);     //会长无法退出，如需退出请先转让会长或者解散。
           string title = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001);     //确 定
           SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Confirm, contxt,title, delegate { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
       }
       else
       {
           string title = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70177); //确定退出公会？
           string determine = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001);   //确定
           string cancel = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002);    //取消
           // For the other roles, the confirm delegate sends type 3 and then closes the dialog.
           SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancle, title, determine, delegate { ProtoNetWorkMessage.c2gs_op_role_league msg = new ProtoNetWorkMessage.c2gs_op_role_league(); msg.type = 3; SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_op_role_league); SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }, cancel, delegate { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
       }
   }
}
