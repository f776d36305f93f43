/*
 * Shows one entry in the social lists. Init binds a FriendData and shows or hides button groups
 * according to the data's own option value: friend, validate, nearby, enemy, recent or an "add"
 * placeholder. UpdateSet fills in level, name, power, camp and online state. Click handlers either
 * raise UIEventManager events that pass this row, or send look, add-friend and respond-add-friend
 * requests built from data.friendId. Normal and Disabled switch between the clickable and selected
 * look, and Reset hides the row and drops its data.
 */
using UnityEngine;
using ProtoNetWorkMessage; //协议命名空间

public class FriendItem : MonoBehaviour
{
    [SerializeField] private UISprite m_career;
    [SerializeField] private UISprite m_camp;
    [SerializeField] private UILabel m_level;
    [SerializeField] private UILabel m_name;
    [SerializeField] private UILabel m_fighting;

    [SerializeField] private GameObject m_friendSee;
    [SerializeField] private GameObject m_friendOperation;
    [SerializeField] private UILabel m_operationText;

    [SerializeField] private GameObject m_validateSee;
    [SerializeField] private GameObject m_validateAgree;
    [SerializeField] private UILabel m_validateAgreeText;
    [SerializeField] private GameObject m_validateRefuse;
    [SerializeField] private UILabel m_validateRefuseText;

    [SerializeField] private GameObject m_nearbySee;
    [SerializeField] private GameObject m_nearbyApply;
    [SerializeField] private UILabel m_nearbyApplyText;

    [SerializeField] private GameObject m_select;
    [SerializeField] private UIButton m_button;
    [SerializeField] private BoxCollider m_box;
    [SerializeField] private Color m_online;
    [SerializeField] private Color m_offline;
    [SerializeField] private GameObject m_reminder;

    [SerializeField] public GameObject m_enemyOperation;

    [SerializeField] public UILabel m_OnlineLabel;

    private FriendData m_data;
    public FriendData data { get { return m_data; } }
    /// <summary>
    /// Read-only access to the row's BoxCollider.
    /// </summary>
    public BoxCollider collider { get { return m_box; } }

    void Start()
    {
        // Button captions are set once from the language table and do not change with the option.
        m_validateAgreeText.text = Helpers.Language(80010);
        m_validateRefuseText.text = Helpers.Language(80011);
        m_nearbyApplyText.text = Helpers.Language(80014);
    }

    /// <summary>
    /// The option argument is not read. Layout follows m_data.option. With null data the row is
    /// still activated, but only the selection and reminder state are reset.
    /// </summary>
    public void Init(Friend_Option_Type option, FriendData data)
    {
        gameObject.SetActive(true);
        m_data = data;

        if (m_data != null)
        {
            m_level.gameObject.SetActive(true);
            m_career.spriteName = Helpers.GetCareer((int)m_data.career);

            // Runs before the switch because the Recent and None cases then blank fields that
            // UpdateSet has just filled.
            UpdateSet();

            switch (m_data.option)
            {
                case Friend_Option_Type.Friend: //联系人
                    m_friendSee.SetActive(true);
                    m_friendOperation.SetActive(true);
                    m_validateSee.SetActive(false);
                    m_validateAgree.SetActive(false);
                    m_validateRefuse.SetActive(false);
                    m_nearbySee.SetActive(false);
                    m_nearbyApply.SetActive(false);
                    m_enemyOperation.SetActive(false);
                    break;
                case Friend_Option_Type.Validate:   //验证
                    m_friendSee.SetActive(false);
                    m_friendOperation.SetActive(true);
                    m_validateSee.SetActive(true);
                    m_validateAgree.SetActive(true);
                    m_validateRefuse.SetActive(true);
                    m_nearbySee.SetActive(false);
                    m_nearbyApply.SetActive(false);
                    m_enemyOperation.SetActive(false);
                    break;
                case Friend_Option_Type.Nearby: //附近
                    m_friendSee.SetActive(false);
                    m_friendOperation.SetActive(true);
                    m_validateSee.SetActive(false);
                    m_validateAgree.SetActive(false);
                    m_validateRefuse.SetActive(false);
                    m_nearbySee.SetActive(true);
                    m_nearbyApply.SetActive(true);
                    m_enemyOperation.SetActive(false);
                    // A nearby player who is already a friend gets the friend "see" button instead
                    // of "see" and "apply".
                    if (SingleInstance.SingleInstance<FriendManager>.instance.HaveFriend(m_data.friendId))
                    {
                        m_friendSee.SetActive(true);
                        m_nearbySee.SetActive(false);
                        m_nearbyApply.SetActive(false);
                    }
                    break;

                case Friend_Option_Type.Enemy:  //仇敌
                    m_friendSee.SetActive(true);
                    m_friendOperation.SetActive(true);
                    m_validateSee.SetActive(false);
                    m_validateAgree.SetActive(false);
                    m_validateRefuse.SetActive(false);
                    m_nearbySee.SetActive(false);
                    m_nearbyApply.SetActive(false);
                    m_enemyOperation.SetActive(true);

                    break;
                case Friend_Option_Type.Recent: //最近联系人
                    m_friendSee.SetActive(true);
                    m_friendOperation.SetActive(true);
                    m_validateSee.SetActive(false);
                    m_validateAgree.SetActive(false);
                    m_validateRefuse.SetActive(false);
                    m_nearbySee.SetActive(false);
                    m_nearbyApply.SetActive(false);
                    m_enemyOperation.SetActive(false);
                    m_fighting.text = string.Empty;
                    m_OnlineLabel.text = string.Empty;
                    break;
                // Placeholder entry: shows an add icon in the career sprite, hides the level and
                // takes its name from language entry 906515.
                case Friend_Option_Type.None:
                    m_friendSee.SetActive(false);
                    m_friendOperation.SetActive(true);
                    m_validateSee.SetActive(false);
                    m_validateAgree.SetActive(false);
                    m_validateRefuse.SetActive(false);
                    m_nearbySee.SetActive(false);
                    m_nearbyApply.SetActive(false);
                    m_enemyOperation.SetActive(false);
                    m_career.spriteName = "fra_haoyoutianjia";
                    m_level.gameObject.SetActive(false);
                    m_name.text = Helpers.Language(906515);
                    m_fighting.text = string.Empty;
                    m_OnlineLabel.text = string.Empty;
                    break;
            }
        }

        Normal();
        Reminder(false);
    }

    /// <summary>
    /// Clears m_data, so the click handlers that check for null send nothing afterwards.
    /// </summary>
    public void Reset()
    {
        gameObject.SetActive(false);
        m_data = null;
    }

    void SetCamp()
    {
        m_camp.spriteName = Helpers.GetCamp((int)m_data.camp);
        // The camp icon is hidden for Camp_Type.None.
        m_camp.gameObject.SetActive(m_data.camp != CommonEnum.Camp_Type.None);
    }

    /// <summary>
    /// Requires m_data to be set. Init calls it only after its null check.
    /// </summary>
    public void UpdateSet()
    {
        SetCamp();

        m_level.text = string.Format("{0}", m_data.level);
        m_name.text = m_data.name;
        // Language entry 80005 is used as a format string with the fighting value as argument {0}.
        m_fighting.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(80005), m_data.fighting);

        // Any state other than Online gets text 10055 and the offline colour.
        m_OnlineLabel.text = m_data.online != Online_State_Type.Online ? SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(10055) : SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(10054);
        m_OnlineLabel.color = m_data.online != Online_State_Type.Online ? m_offline : m_online;
    }

    public void Normal()
    {
        // Normal makes the row clickable with no highlight, and Disabled does the opposite. These
        // two are the row's only selection states.
        m_button.enabled = true;
        m_select.SetActive(false);
    }

    public void Disabled()
    {
        m_button.enabled = false;
        m_select.SetActive(true);
    }

    public void Reminder(bool reminder)
    {
        // The reminder badge is optional on the prefab, so a missing reference is skipped.
        if (m_reminder != null)
        {
            m_reminder.SetActive(reminder);
        }
    }

    /// <summary>
    /// Item点击
    /// </summary>
    public void ButtonOnClick()
    {
        // Passes this row, so listeners can read data and collider from it.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<FriendItem>(UIEventEnum.FriendOnClick, this);
    }

    /// <summary>
    /// 查看
    /// </summary>
    public void SeeOnClick()
    {
        // Selects the row first, then asks for the player's details, tagged Social_See.
        ButtonOnClick();

        if (m_data != null)
        {
            SingleInstance.SingleInstance<Helpers>.instance.SeeType = BeforeSee_Type.Social_See;
            c2gs_rank_look _c2gs_rank_look = new c2gs_rank_look();
            _c2gs_rank_look.player_id = m_data.friendId;
            SingleInstance.SingleInstance<MapServer>.instance.Send(_c2gs_rank_look, GameCode.cmd_c2gs_rank_look);
        }
    }

    /// <summary>
    /// 操作
    /// </summary>
    public void OperationOnClick()
    {
        // Raises the operation event before the select event, so listeners see them in that order.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<FriendItem>(UIEventEnum.FriendOperation, this);

        ButtonOnClick();
    }

    /// <summary>
    /// 同意加好友
    /// </summary>
    public void AgreeOnClick()
    {
        // If the player is already a friend, no reply is sent. The pending request is removed
        // locally, and the validate list is told to refresh.
        if (SingleInstance.SingleInstance<FriendManager>.instance.HaveFriend(m_data.friendId))
        {
            SingleInstance.SingleInstance<FriendManager>.instance.ValidateDelete(m_data.friendId);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<Friend_Option_Type>(UIEventEnum.FriendDelete, Friend_Option_Type.Validate);
        }
        else
        {
            ButtonOnClick();

            if (m_data != null)
            {
                c2gs_respond_add_friend _c2gs_respond_add_friend = new c2gs_respond_add_friend();
                _c2gs_respond_add_friend.player_id = m_data.friendId;
                // A respond value of 1 accepts the request, and RefuseOnClick sends 0 for the same
                // message.
                _c2gs_respond_add_friend.respond = 1;
                SingleInstance.SingleInstance<MapServer>.instance.Send(_c2gs_respond_add_friend, GameCode.cmd_c2gs_respond_add_friend);
            }
        }
    }

    /// <summary>
    /// 拒绝加好友
    /// </summary>
    public void RefuseOnClick()
    {
        ButtonOnClick();

        if (m_data != null)
        {
            c2gs_respond_add_friend _c2gs_respond_add_friend = new c2gs_respond_add_friend();
            _c2gs_respond_add_friend.player_id = m_data.friendId;
            _c2gs_respond_add_friend.respond = 0;
            SingleInstance.SingleInstance<MapServer>.instance.Send(_c2gs_respond_add_friend, GameCode.cmd_c2gs_respond_add_friend);
        }
    }

    /// <summary>
    /// 申请联系人
    /// </summary>
    public void ApplyOnClick()
    {
        ButtonOnClick();

        if (m_data != null)
        {
            // Sends the same add-friend request as FriendChat.AddFriend, using this row's
            // friendId.
            c2gs_add_friend _c2gs_add_friend = new c2gs_add_friend();
            _c2gs_add_friend.player_id = m_data.friendId;
            SingleInstance.SingleInstance<MapServer>.instance.Send(_c2gs_add_friend, GameCode.cmd_c2gs_add_friend);
        }
    }

    public void EnemyOperationClick()
    {
        // Raises the same event as ButtonOnClick but sends no request.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<FriendItem>(UIEventEnum.FriendOnClick, this);
    }
}
