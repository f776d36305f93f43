/*
 * Switches the guild tab between the member list and the application list. Each switch requests
 * fresh data from GuildInfo, shows one face and hides the other, labels the toggle button with the
 * other view's name and opens UIHoldOn. m_bShowMember records which view is showing, and Click
 * flips it before choosing.
 */
using UnityEngine;
using System;

public class UIMemberInterFace : MonoBehaviour
{
   [SerializeField]
   private UILabel m_buttonName;
     [SerializeField]
   private GameObject m_remind;
    [SerializeField]
    private ApplyFace m_applyFace;
     [SerializeField]
    private UIMemberFace m_memberFace;
    [SerializeField]
    private GameObject m_ruleTips;
     /// <summary>
     /// True while the member view is showing; Click inverts it first, so true means the member
     /// view comes next.
     /// </summary>
     private bool m_bShowMember = true;
   public void Init()
   {
       ShowMember();
       // ShowMember does not set the flag itself, so Init resets it here; then the next Click goes
       // to the apply view.
       m_bShowMember = true;
       m_ruleTips.SetActive(false);
       transform.FindChild("tip").GetComponent<UILabel>().text = "[u]" + Helpers.Language(930151) + "[/u]";
   }
   public void ShowMember()
   {
       // The request goes out before m_memberFace.Init, which draws from whatever member data
       // GuildInfo holds at that moment.
       SingleInstance.SingleInstance<GuildInfo>.instance.SendMsgGetMemberInfo();  
       m_applyFace.gameObject.SetActive(false);
       m_memberFace.gameObject.SetActive(true);
       m_memberFace.Init();
       m_buttonName.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600019);  //申请列表
       // The reminder shows only when applications are waiting and the caller's role is not 0.
       m_remind.SetActive(SingleInstance.SingleInstance<GuildInfo>.instance.m_applyInfo.Count > 0 && SingleInstance.SingleInstance<GuildInfo>.instance.m_role != 0);
       SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIHoldOn>(PanelShowStyle.Nomal);
   }
   public void ShowApply()
   {
       SingleInstance.SingleInstance<GuildInfo>.instance.SendMsgGetApplyInfo();   
       m_applyFace.gameObject.SetActive(true);
       m_memberFace.gameObject.SetActive(false);
       m_remind.SetActive(false);
       m_applyFace.Init();
       m_buttonName.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(600060);  //成员
       SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIHoldOn>(PanelShowStyle.Nomal);
   }
   public void Click()
   {
       m_bShowMember = !m_bShowMember;
       if (m_bShowMember) ShowMember(); else ShowApply();
   }


   public void TipsBtnCallBack()
   {
       m_ruleTips.SetActive(true);
       m_ruleTips.transform.GetComponentInChildren<UILabel>().text = Helpers.Language(930151);
       // The second label joins two texts with a newline, and each has its literal "/n" turned
       // into a real line break.
       m_ruleTips.transform.FindChild("GameObject").GetComponentInChildren<UILabel>().text = Helpers.Language(930152).Replace("/n", "\n") + "\n" + Helpers.Language(930153).Replace("/n", "\n");
   }

   
}
