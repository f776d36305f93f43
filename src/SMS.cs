/*
 * Renders one chat message row. Init picks one of three layouts (the player's own bubble in This,
 * a plain system line in System, or another player's bubble in That), activates only that root,
 * fills its labels and sprites from the SMSData and sizes the bubble around the text. It then
 * refits the BoxCollider to the visible widgets so the row can be hit by clicks and drags. A click
 * on the message label reads a link embedded at the touch point: item links ask the map server for
 * item info, and map links start auto pathing and close the social panel. Channel and career icons
 * come from fixed slots of a serialized sprite array.
 */
using UnityEngine;
using CommonEnum;
using ProtoNetWorkMessage;
using SingleInstance;

[RequireComponent(typeof(UIDragScrollView)), RequireComponent(typeof(BoxCollider))]
public class SMS : MonoBehaviour
{
    /// <summary>
    /// Root of the layout for messages from other players; the m_that fields below all belong to
    /// it.
    /// </summary>
    [SerializeField]
    private GameObject m_that = null;
    [SerializeField]
    private UISprite m_thatChannel = null;
    [SerializeField]
    private UILabel m_thatVip = null;
    [SerializeField]
    private UILabel m_thatName = null;
    [SerializeField]
    private UISprite m_thatCareer = null;
    [SerializeField]
    private UILabel m_thatLevel = null;
    [SerializeField]
    private UISprite m_thatBubble = null;
    [SerializeField]
    private UILabel m_thatLabel = null;
    [SerializeField]
    private GameObject m_thatVoice = null;
    [SerializeField]
    private UILabel m_thatTime = null;
    [SerializeField]
    private GameObject m_thatVoiceReminder = null;

    /// <summary>
    /// Root of the single-label layout used for system messages and for messages with id 0.
    /// </summary>
    [SerializeField]
    private GameObject m_system = null;
    [SerializeField]
    private UILabel m_systemLabel = null;

    /// <summary>
    /// Root of the layout for the player's own messages; the m_this fields below all belong to it.
    /// </summary>
    [SerializeField]
    private GameObject m_this = null;
    [SerializeField]
    private UISprite m_thisChannel = null;
    [SerializeField]
    private UILabel m_thisVip = null;
    [SerializeField]
    private UILabel m_thisName = null;
    [SerializeField]
    private UISprite m_thisCareer = null;
    [SerializeField]
    private UILabel m_thisLevel = null;
    [SerializeField]
    private UISprite m_thisBubble = null;
    [SerializeField]
    private UILabel m_thisLabel = null;
    [SerializeField]
    private GameObject m_thisVoice = null;
    [SerializeField]
    private UILabel m_thisTime = null;
    [SerializeField]
    private GameObject m_thisVoiceReminder = null;

    /// <summary>
    /// Resized by Collider to cover the active widgets of the row.
    /// </summary>
    [SerializeField]
    private BoxCollider m_collider = null;
    /// <summary>
    /// Added on both sides of the bubble, x to the width and y to the height, after truncation to
    /// int: x = 10.6 adds 10 * 2 = 20.
    /// </summary>
    [SerializeField]
    private Vector2 m_padding = new Vector2(0,0);
    /// <summary>
    /// ChannelSprite reads slots 0 to 5 and CarrerSprite reads slots 6 to 8, so the array needs at
    /// least nine entries in that order.
    /// </summary>
    [Tooltip("私聊、世界、当前、队伍、帮派、系统、战、法、道")]
    [SerializeField]
    private SpriteArray m_spriteArray = null;
    /// <summary>
    /// Null until the first Init; OnClick, VoIPOnClick and UpdateVoIPPlayState read it without a
    /// null check.
    /// </summary>
    private SMSData m_data = null;
    public SMSData data
    {
        get
        {
            return m_data;
        }
    }
    public BoxCollider collider
    {
        get
        {
            return m_collider;
        }
    }

    /// <summary>
    /// Fits the collider to whatever the prefab shows before any data is set.
    /// </summary>
    private void Awake()
    {
        Collider();
    }

    /// <summary>
    /// The order of the checks matters: an own message takes the This layout even on the System
    /// channel, and a message from others with id 0 is shown as a system line. Null data only
    /// activates the row, leaving its old content and collider as they were.
    /// </summary>
    public void Init(SMSData data, bool line = true)
    {
        gameObject.SetActive(true);
        m_data = data;
        if (m_data != null)
        {
            if (m_data.self)
            {
                This();
            }
            else if (m_data.channel == ChatChannel_Type.System)
            {
                System();
            }
            else if (m_data.id == 0)
            {
                System();
            }
            else
            {
                That();
            }
            // Refit after layout, because the active root and the bubble size have just changed.
            Collider();
        }
    }

    /// <summary>
    /// Only hides the row; m_data keeps the last message.
    /// </summary>
    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the own-message layout, which grows leftwards from the VIP label's position.
    /// </summary>
    private void This()
    {
        m_that.SetActive(false);
        m_system.SetActive(false);
        m_this.SetActive(true);
        m_thisChannel.spriteName = ChannelSprite(m_data.channel);
        // With VIP the name moves left by the VIP label's scaled width (width 40 at scale 1 puts
        // it 40 units left of the VIP x); without VIP it takes the VIP label's place.
        if (m_data.vip > 0)
        {
            m_thisVip.text = string.Format(Helpers.Language(760017), m_data.vip);
            m_thisName.transform.localPosition = new Vector3(m_thisVip.transform.localPosition.x, m_thisName.transform.localPosition.y, 0) + Vector3.left * m_thisVip.width * m_thisVip.transform.localScale.x;
            m_thisVip.gameObject.SetActive(true);
        }
        else
        {
            m_thisName.transform.localPosition = m_thisVip.transform.localPosition;
            m_thisVip.gameObject.SetActive(false);
        }
        m_thisName.text = string.Format(Helpers.Language(10018), m_data.name);
        m_thisCareer.spriteName = CarrerSprite(m_data.career);
        m_thisLevel.text = m_data.level.ToString();
        m_thisLabel.text = m_data.text;
        // A label taller than one font size but shorter than two is taken as a single line:
        // fontSize 20 and height 24 take this branch, while height 20 or 40 falls to the else
        // branch.
        if (m_thisLabel.height > m_thisLabel.fontSize && m_thisLabel.height < m_thisLabel.fontSize * 2)
        {
            m_thisLabel.alignment = NGUIText.Alignment.Right;
            // On a single line the bubble hugs the printed text; otherwise it spans the label's
            // full width.
            m_thisBubble.width = Mathf.CeilToInt(m_thisLabel.printedSize.x) + (int)m_padding.x * 2;
        }
        else
        {
            m_thisLabel.alignment = NGUIText.Alignment.Left;
            m_thisBubble.width = m_thisLabel.width + (int)m_padding.x * 2;
        }
        // Height is the label height plus y padding at top and bottom.
        m_thisBubble.height = m_thisLabel.height + (int)(m_padding.y) * 2;
        if (m_data.voice)
        {
            // The third of exactly three comma-separated parts is shown as the duration; any other
            // count leaves just "s".
            string[] split = m_data.text.Split(',');
            m_thisLabel.gameObject.SetActive(false);
            m_thisVoice.SetActive(true);
            m_thisTime.text = string.Format("{0}s", split.Length == 3 ? split[2] : string.Empty);
            m_thisVoiceReminder.SetActive(!m_data.self && !m_data.yetPlay);
        }
        else
        {
            m_thisLabel.gameObject.SetActive(true);
            m_thisVoice.SetActive(false);
        }
    }

    /// <summary>
    /// Sets only the root toggles and text; Init refits the collider afterwards.
    /// </summary>
    private void System()
    {
        m_that.SetActive(false);
        m_system.SetActive(true);
        m_this.SetActive(false);
        m_systemLabel.text = m_data.text;
    }
    /// <summary>
    /// Mirrors This, but the name moves rightwards from the VIP label, and the bubble always hugs
    /// the printed text width whatever the line count.
    /// </summary>
    private void That()
    {
        m_that.SetActive(true);
        m_system.SetActive(false);
        m_this.SetActive(false);
        m_thatChannel.spriteName = ChannelSprite(m_data.channel);
        if (m_data.vip > 0)
        {
            m_thatVip.text = string.Format(Helpers.Language(760017), m_data.vip);
            m_thatName.transform.localPosition = new Vector3(m_thatVip.transform.localPosition.x, m_thatName.transform.localPosition.y, 0) + Vector3.right * m_thatVip.width * m_thatVip.transform.localScale.x;
            m_thatVip.gameObject.SetActive(true);
        }
        else
        {
            m_thatName.transform.localPosition = m_thatVip.transform.localPosition;
            m_thatVip.gameObject.SetActive(false);
        }
        m_thatName.text = string.Format(Helpers.Language(10017), m_data.name);
        m_thatCareer.spriteName = CarrerSprite(m_data.career);
        m_thatLevel.text = m_data.level.ToString();
        m_thatLabel.text = m_data.text;
        m_thatBubble.width = Mathf.CeilToInt(m_thatLabel.printedSize.x) + (int)m_padding.x * 2;
        m_thatBubble.height = m_thatLabel.height + (int)m_padding.y * 2;
        if (m_data.voice)
        {
            string[] split = m_data.text.Split(',');
            m_thatLabel.gameObject.SetActive(false);
            m_thatVoice.SetActive(true);
            m_thatTime.text = string.Format("{0}s", split.Length == 3 ? split[2] : string.Empty);
            // The unplayed marker stays on until data.yetPlay is set; UpdateVoIPPlayState
            // refreshes it later.
            m_thatVoiceReminder.SetActive(!m_data.yetPlay ? true : false);
        }
        else
        {
            m_thatLabel.gameObject.SetActive(true);
            m_thatVoice.SetActive(false);
        }
    }

    /// <summary>
    /// The false argument leaves inactive widgets out, so only the root chosen by Init counts. Both
    /// corners are then scaled by the row's local scale: bounds from -100 to 100 at scale 0.5 give
    /// a collider size of 100. ContextMenu also lets it run from the editor.
    /// </summary>
    [ContextMenu("Execute")]
    protected void Collider()
    {
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, false);
        bounds.min = Vector3.Scale(bounds.min, transform.localScale);
        bounds.max = Vector3.Scale(bounds.max, transform.localScale);
        if (m_collider != null)
        {
            m_collider.center = bounds.center;
            m_collider.size = bounds.size;
        }
    }

    private void OnClick()
    {
        // Rows that are not own messages read m_thatLabel, including system rows.
        UILabel label = m_data.self ? m_thisLabel : m_thatLabel;
        string result = label.GetUrlAtPosition(UICamera.lastHit.point);
        if (!string.IsNullOrEmpty(result))
        {
            string[] array = result.Split(',');
            if (array.Length > 1)
            {
                switch (array[0])
                {
                    case "1":
                        // An item link "1,channel,itemId" must have exactly three parts; the
                        // channel is parsed as int and the item id as long.
                        if (array.Length == 3)
                        {
                            c2gs_get_item_info msg = new c2gs_get_item_info();
                            msg.channel_id = int.Parse(array[1]);
                            msg.item_id = long.Parse(array[2]);
                            SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_get_item_info);
                        }
                        break;
                    // Map link "2,mapId,x,y,z" must have five parts; the map id and the position
                    // come from the link.
                    case "2":
                        if (array.Length == 5)
                        {
                            int mapID = int.Parse(array[1]);
                            Vector3 position = new Vector3(float.Parse(array[2]), float.Parse(array[3]), float.Parse(array[4]));
                            // The use type and posIndex are set on the auto action before
                            // BeginFindWay starts the search.
                            SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType = ShoesUse_Type.TransferDirection;
                            SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useId = m_data.posIndex;
                            SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginFindWay(new RoleAutoAction.AutoTarget(mapID, position));
                            SingleInstance<UIManager>.instance.CloseUI<UISocialSystem>(PanelShowStyle.Nomal);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Raises the portrait event with this row as its argument, so listeners reach the message
    /// through data.
    /// </summary>
    public void PortraitOnClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent<SMS>(UIEventEnum.Social_Chat_Portrait, this);
    }

    public void VoIPOnClick()
    {
        Helpers.PlayVoIP(m_data);
    }

    /// <summary>
    /// Both markers are set, although only the active root is visible.
    /// </summary>
    public void UpdateVoIPPlayState()
    {
        m_thisVoiceReminder.SetActive(!m_data.self && !m_data.yetPlay);
        m_thatVoiceReminder.SetActive(!m_data.self && !m_data.yetPlay);
    }

    /// <summary>
    /// A channel that is not listed returns an empty string.
    /// </summary>
    private string ChannelSprite(ChatChannel_Type channel)
    {
        string name = string.Empty;
        switch (channel)
        {
            case ChatChannel_Type.Private:
                name = m_spriteArray.array[0];
                break;
            case ChatChannel_Type.World:
                name = m_spriteArray.array[1];
                break;
            case ChatChannel_Type.Current:
                name = m_spriteArray.array[2];
                break;
            case ChatChannel_Type.Team:
                name = m_spriteArray.array[3];
                break;
            case ChatChannel_Type.Faction:
                name = m_spriteArray.array[4];
                break;
            case ChatChannel_Type.System:
                name = m_spriteArray.array[5];
                break;
        }
        return name;
    }

    /// <summary>
    /// A career that is not listed returns an empty string.
    /// </summary>
    private string CarrerSprite(Career_Type career)
    {
        string name = string.Empty;
        switch (career)
        {
            case Career_Type.Warrior:
                name = m_spriteArray.array[6];
                break;
            case Career_Type.Master:
                name = m_spriteArray.array[7];
                break;
            case Career_Type.Taoist:
                name = m_spriteArray.array[8];
                break;
        }
        return name;
    }
}
