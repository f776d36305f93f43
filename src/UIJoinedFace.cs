/*
 * Hosts the joined-guild window as five tabs: info, members, copy, house and auction. Each Show
 * method hides the other tabs, shows or requests its own, highlights its button through SetButton
 * and repaints the reminder dots from GuildInfo. The copy, house and auction faces are also
 * reached through UI events registered in Awake and routed to their OnShow or UpdateData. Those
 * faces fill whenever the events are raised, and ShowCopy raises its own event directly.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using System;
using UnityCommon.DebugTools;

public class UIJoinedFace : MonoBehaviour
{
    /// <summary>
    /// Sprite names for the selected and unselected tab backgrounds.
    /// </summary>
    private const string back_choose = "1button_mingcheng1";
    private const string back_no_choose = "1button_mingcheng2";
    [SerializeField]
    private UIGuildInfoFace m_infoFace;
    [SerializeField]
    private UIMemberInterFace m_memberFace;
    [SerializeField]
    protected UICopyFace m_copyFace;
    [SerializeField]
    protected HouseFace m_houseFace;
    [SerializeField]
    protected UIAuctionFace m_auctionFace;
    [SerializeField]
    private UIButton m_infoButton;
    [SerializeField]
    private UIButton m_memberButton;
    [SerializeField]
    private UIButton m_copyButton;
    [SerializeField]
    private UIButton m_houseButton;
    [SerializeField]
    private UIButton m_auctionButton;

    [SerializeField]
    private GameObject m_memberRe;      //成员入会申请提醒
    [SerializeField]
    private GameObject m_copyRe;        //工会副本建关提醒
    [SerializeField]
    private GameObject m_houseRe;       //豪宅可收取提醒
    [SerializeField]
    private GameObject m_auctionRe;     //工会拍卖提醒
    [SerializeField]
    private GameObject m_ruleTips;      //规则说明

    /// <summary>
    /// Label colours for the selected and unselected tab; each colour channel is given as a
    /// fraction of 255.
    /// </summary>
    private Color name_choose = new Color(238f / 255, 201f / 255, 103f / 255, 255f);
    private Color name_no_choose = new Color(226f / 255, 226f / 255, 226f / 255, 255f);

    /// <summary>
    /// Every AddEvent here has a matching RemoveEvent in OnDestroy with the same delegate and, for
    /// the auction, the same int type argument. A mismatch would leave a handler bound to a
    /// destroyed face.
    /// </summary>
    private void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.Guild_House_Open_Recaver, m_houseFace.OnShow);
        UIEventManager.instance.AddEvent<int>(UIEventEnum.GuildAuctionOpen, m_auctionFace.UpdateData);
        UIEventManager.instance.AddEvent(UIEventEnum.Guild_CopyOpen, m_copyFace.OnShow);
        UIEventManager.instance.AddEvent(UIEventEnum.GuildReminder, SetReminder);

        // Recomputes the copy reminder: it turns on when any m_copyInfo entry whose key is at or
        // above the guild level holds a value other than 2. Example: at level 3 the entries {2:1,
        // 3:2, 4:0} set the flag, because key 4 holds 0.
        GuildInfo.instance.m_copyRe = false;
        foreach (var data in GuildInfo.instance.m_copyInfo)
        {
            if (!data.Value.Equals(2) && data.Key >= GuildInfo.instance.m_level)
            {
                GuildInfo.instance.m_copyRe = true;
                break;
            }
        }
    }

    private void Update()
    {

    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.Guild_House_Open_Recaver, m_houseFace.OnShow);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Guild_CopyOpen, m_copyFace.OnShow);
        UIEventManager.instance.RemoveEvent(UIEventEnum.GuildReminder, SetReminder);
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.GuildAuctionOpen, m_auctionFace.UpdateData);
    }

    public void Init()
    {
        ShowInfo();
    }

    /// <summary>
    /// The face is activated before InitFace so that its OnEnable closes the donation panel first.
    /// The rule tips are closed only on this tab.
    /// </summary>
    public void ShowInfo()
    {
        m_infoFace.gameObject.SetActive(true);
        m_infoFace.InitFace();
        m_memberFace.gameObject.SetActive(false);
        m_copyFace.OnHide();
        m_houseFace.OnHide();
        m_auctionFace.OnHide();
        SetButton(m_infoButton);
        SetReminder();
        m_ruleTips.SetActive(false);
    }

    public void ShowMember()
    {
        m_infoFace.gameObject.SetActive(false);
        m_memberFace.gameObject.SetActive(true);
        m_copyFace.OnHide();
        m_memberFace.Init();
        m_houseFace.OnHide();
        m_auctionFace.OnHide();
        SetButton(m_memberButton);
        SetReminder();
    }

    /// <summary>
    /// The copy face is not hidden here. It is shown through the Guild_CopyOpen event raised below,
    /// which Awake routes to m_copyFace.OnShow after the open request has been sent.
    /// </summary>
    public void ShowCopy()
    {
        GuildInfo.instance.SendOpenCopyLeagueMsg();
        m_infoFace.gameObject.SetActive(false);
        m_memberFace.gameObject.SetActive(false);
        m_houseFace.OnHide();
        m_auctionFace.OnHide();
        SetButton(m_copyButton);
        UIEventManager.instance.OnEvent(UIEventEnum.Guild_CopyOpen);
        SetReminder();
    }

    /// <summary>
    /// The house face is hidden here and shown only when Guild_House_Open_Recaver is raised, which
    /// Awake routes to m_houseFace.OnShow.
    /// </summary>
    public void ShowHouse()
    {
        m_infoFace.gameObject.SetActive(false);
        m_memberFace.gameObject.SetActive(false);
        m_copyFace.OnHide();
        m_auctionFace.OnHide();
        m_houseFace.OnHide();
        SetButton(m_houseButton);
        GuildInfo.instance.SendHouseOpen();
        SetReminder();
    }

    /// <summary>
    /// The auction face is shown directly, while the int-carrying GuildAuctionOpen event feeds it
    /// through UpdateData.
    /// </summary>
    public void ShowAuction()
    {
        GuildInfo.instance.SendOpenGuildAuctionMsg();
        m_infoFace.gameObject.SetActive(false);
        m_memberFace.gameObject.SetActive(false);
        m_copyFace.OnHide();
        m_houseFace.OnHide();
        m_auctionFace.OnShow();
        SetButton(m_auctionButton);
        SetReminder();
    }

    /// <summary>
    /// The member dot needs pending applications and a role other than 0. The copy dot reads the
    /// flag computed in Awake, and the auction dot shows whenever any auction info exists.
    /// </summary>
    private void SetReminder()
    {
        m_memberRe.SetActive(GuildInfo.instance.m_applyInfo.Count > 0 && GuildInfo.instance.m_role != 0);
        m_copyRe.SetActive(GuildInfo.instance.m_copyRe);
        m_auctionRe.SetActive(GuildInfo.instance.m_GuildAuctionInfo.Count != 0 ? true : false);        //工会拍卖提醒
    }

    /// <summary>
    /// Resets all five tabs to the unselected sprite and colour, and resizes each background to its
    /// sprite's native size with MakePixelPerfect. It then marks the sender as selected and
    /// disables it, so the open tab cannot be clicked again.
    /// </summary>
    private void SetButton(UIButton sender)
    {
        m_infoButton.isEnabled = true;
        m_memberButton.isEnabled = true;
        m_copyButton.isEnabled = true;
        m_houseButton.isEnabled = true;
        m_auctionButton.isEnabled = true;

        m_infoButton.transform.FindChild("Background").GetComponent<UISprite>().spriteName = back_no_choose;
        m_memberButton.transform.FindChild("Background").GetComponent<UISprite>().spriteName = back_no_choose;
        m_copyButton.transform.FindChild("Background").GetComponent<UISprite>().spriteName = back_no_choose;
        m_houseButton.transform.FindChild("Background").GetComponent<UISprite>().spriteName = back_no_choose;
        m_auctionButton.transform.FindChild("Background").GetComponent<UISprite>().spriteName = back_no_choose;


        m_infoButton.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();
        m_memberButton.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();
        m_copyButton.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();
        m_houseButton.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();
        m_auctionButton.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();

        m_infoButton.transform.FindChild("Label").GetComponent<UILabel>().color = name_no_choose;
        m_memberButton.transform.FindChild("Label").GetComponent<UILabel>().color = name_no_choose;
        m_copyButton.transform.FindChild("Label").GetComponent<UILabel>().color = name_no_choose;
        m_houseButton.transform.FindChild("Label").GetComponent<UILabel>().color = name_no_choose;
        m_auctionButton.transform.FindChild("Label").GetComponent<UILabel>().color = name_no_choose;

        sender.transform.FindChild("Background").GetComponent<UISprite>().spriteName = back_choose;
        sender.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();
        sender.transform.FindChild("Label").GetComponent<UILabel>().color = name_choose;
        sender.isEnabled = false;
    }

    public void CloseRuleTips()
    {
        m_ruleTips.SetActive(false);
    }
}
