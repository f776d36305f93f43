/*
 * Draws the shared hint dialog from static fields that UICommonHint.SetHint fills just before
 * raising BLL_UI_HintRefresh. On each refresh every part is first hidden and every button is set
 * back to the green sprite. Each flag bit in g_type then switches on its own part, so one hint can
 * combine buttons, toggle, text and buff icon. Clicks call the static callbacks. For a revive hint
 * with m_autoSend set, Update counts down 30 server-time units in m_tips, then sends a
 * recover-life request and closes the panel. The fields are static, so whatever the last SetHint
 * wrote is what the next refresh shows.
 */
using System;
using UnityEngine;

public class CommonHint : MonoBehaviour 
{
    [SerializeField]
    private UIButton m_touch;
    [SerializeField]
    private GameObject m_exitButton;
    [SerializeField]
    private GameObject m_centerButtonObj;
    [SerializeField]
    private UIButton m_centerButton;
    [SerializeField]
    private UISprite m_centerSprite;
    [SerializeField]
    private UILabel m_centerButtonLabel;
    [SerializeField]
    private GameObject m_leftButtonObj;
    [SerializeField]
    private UIButton m_leftButton;
    [SerializeField]
    private UISprite m_leftSprite;
    [SerializeField]
    private UILabel m_leftButtonLabel;
    [SerializeField]
    private GameObject m_rightButtonObj;
    [SerializeField]
    private UIButton m_rightButton;
    [SerializeField]
    private UISprite m_rightSprite;
    [SerializeField]
    private UILabel m_rightButtonLabel;
    [SerializeField]
    private GameObject m_rememberToggle;
    [SerializeField]
    private UIToggle m_toggle;
    [SerializeField]
    private UILabel m_rememberToggleLabel;
    [SerializeField]
    private UILabel m_text;
    [SerializeField]
    private UILabel m_tips;
    [SerializeField]
    private SpriteArray m_array;
	[SerializeField]
	private UISprite m_itemIcon;
	[SerializeField]
	private UISprite m_infoBackGound;
	[SerializeField]
	private UILabel m_itemInfo;

    /// <summary>
    /// Treated as a flag set: each section checks (flag &amp; g_type) == flag, so all bits of that
    /// flag must be present, and several sections can apply to one hint.
    /// </summary>
    public static HintType g_type = HintType.Exit;
    public static string g_leftLabel = string.Empty;
    public static Action g_leftEvent;
    public static string g_centerLabel = string.Empty;
    public static Action g_centerEvent;
    public static string g_rightLabel = string.Empty;
    public static Action g_rightEvent;
    public static bool g_toggle = false;
    public static string g_toggleLabel = string.Empty;
    public static Action<bool> g_toggleEvent;
    public static string g_text = string.Empty;
	public static string s_buffInfo = string.Empty;
	public static string s_buffIcon = string.Empty;

    public static UICommonHintSprite g_leftSpriteColor = UICommonHintSprite.ReviveRed;
    public static UICommonHintSprite g_rightSpriteColor = UICommonHintSprite.ReviveRed;
    public static UICommonHintSprite g_centerSpriteColor = UICommonHintSprite.ReviveRed;
    /// <summary>
    /// Set before a ReviveState refresh to start the countdown; the refresh resets it to false, and
    /// while it is still true Update keeps m_tips hidden.
    /// </summary>
    public static bool m_autoSend = false;
    /// <summary>
    /// Server time when the countdown started; Update measures elapsed time from it.
    /// </summary>
    private long m_time;
    
    private void Awake()
    {
        // Subscribed here and removed in OnDestroy, so every raise of the event redraws this
        // component while it exists.
        UIEventManager.instance.AddEvent(UIEventEnum.BLL_UI_HintRefresh, BLL_UI_HintRefresh);
		// Press and release on the buff icon drive ShowInfo, which shows the info box only while
		// the icon is held.
		UIEventListener.Get (m_itemIcon.gameObject).onPress += ShowInfo;
    }

    private void Start()
    {
        
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.BLL_UI_HintRefresh, BLL_UI_HintRefresh);
    }

    private void BLL_UI_HintRefresh()
    {
        if (UIManager.instance.GetUI<UICommonHint>() != null && UIManager.instance.GetUI<UICommonHint>().gameObject.activeSelf) 
        {
            UICommon.UICommonMethod.SetLayer(UIManager.instance.GetUI<UICommonHint>().gameObject, LayerMask.NameToLayer("UI"));
        }
        AudioPlayHelper.PlaySFX(4004);

        // Reset every part before the flag sections, because those sections only switch things on;
        // without this a button from the previous hint would stay visible.
        m_exitButton.SetActive(false);
        m_leftButtonObj.SetActive(false);
        m_leftButton.normalSprite = m_array[UICommonHintSprite.ReviveGreen];
        m_leftSprite.MakePixelPerfect();
        m_centerButtonObj.SetActive(false);
        m_centerButton.normalSprite = m_array[UICommonHintSprite.ReviveGreen];
        m_centerSprite.MakePixelPerfect();
        m_rightButtonObj.SetActive(false);
        m_rightButton.normalSprite = m_array[UICommonHintSprite.ReviveGreen];
        m_rightSprite.MakePixelPerfect();
        m_rememberToggle.SetActive(false);
        m_text.gameObject.SetActive(false);
        m_tips.gameObject.SetActive(false);
		m_itemIcon.gameObject.SetActive (false);
		m_infoBackGound.gameObject.SetActive (false);

        // 点击窗口外无任何操作
        if ((HintType.Touch & g_type) == HintType.Touch)
        {
            m_touch.enabled =true;
        }
        // 点击窗口外关闭界面
        if ((HintType.Exit & g_type) == HintType.Exit)
        {
            m_exitButton.SetActive(true);
        }
        // 单个按钮 确认
        if ((HintType.Center & g_type) == HintType.Center)
        {
            m_centerButtonLabel.text = g_centerLabel;
            m_centerButtonObj.SetActive(true);
        }
        // 左右两个按钮 取消 确认
        if ((HintType.Left_Right & g_type) == HintType.Left_Right)
        {
            m_leftButtonLabel.text = g_leftLabel;
            m_leftButtonObj.SetActive(true);
            m_rightButtonLabel.text = g_rightLabel;
            m_rightButtonObj.SetActive(true);
        }

        // 复活确认提示
        if ((HintType.ReviveState & g_type) == HintType.ReviveState)
        {
            // Overrides the green reset with red on all three buttons; a LeftCenterRightSpriteName
            // section below runs later and wins if both bits are set.
            m_leftButton.normalSprite = m_array[UICommonHintSprite.ReviveRed];
            m_leftSprite.MakePixelPerfect();
            m_centerButton.normalSprite = m_array[UICommonHintSprite.ReviveRed];
            m_centerSprite.MakePixelPerfect();
            m_rightButton.normalSprite = m_array[UICommonHintSprite.ReviveRed];
            m_rightSprite.MakePixelPerfect();

            // The flag is consumed here, so one SetHint starts one countdown and later refreshes
            // do not restart it.
            if (m_autoSend)
            {
                m_autoSend = false;
                m_tips.gameObject.SetActive(true);
                m_time = Helpers.serverTime;
            }
        }

        // 左中右按钮提示
        if((HintType.Left_Center_Right & g_type) == HintType.Left_Center_Right)
        { 
            m_centerButtonLabel.text = g_centerLabel;
            m_centerButtonObj.SetActive(true);
            m_leftButtonLabel.text = g_leftLabel;
            m_leftButtonObj.SetActive(true);
            m_rightButtonLabel.text = g_rightLabel;
            m_rightButtonObj.SetActive(true);
        }

        // 左中右按钮颜色变化
        if ((HintType.LeftCenterRightSpriteName & g_type) == HintType.LeftCenterRightSpriteName)
        {
            // Per-button sprites chosen by the caller; MakePixelPerfect resizes each widget to its
            // new sprite before any scaling.
            m_leftButton.normalSprite = m_array[g_leftSpriteColor];
            m_leftSprite.MakePixelPerfect();
            m_centerButton.normalSprite = m_array[g_centerSpriteColor];
            m_centerSprite.MakePixelPerfect();
            m_rightButton.normalSprite = m_array[g_rightSpriteColor];
            m_rightSprite.MakePixelPerfect();

            if ((HintType.Left_Center_Right & g_type) == HintType.Left_Center_Right)
            {
                 // With three buttons each sprite is cut to 70% after the pixel-perfect size,
                 // truncated to int: a 200 x 75 sprite becomes 140 x 52.
                 m_leftSprite.height = (int)(m_leftSprite.height * 0.7f);
                 m_leftSprite.width = (int)(m_leftSprite.width * 0.7f);
                 m_centerSprite.height = (int)(m_centerSprite.height * 0.7f);
                 m_centerSprite.width = (int)(m_centerSprite.width * 0.7f);
                 m_rightSprite.height = (int)(m_rightSprite.height * 0.7f);
                 m_rightSprite.width = (int)(m_rightSprite.width * 0.7f);
            }
        }

        // 选择框
        if ((HintType.Toggle & g_type) == HintType.Toggle)
        {
            m_rememberToggleLabel.text = g_toggleLabel;
            m_toggle.value = g_toggle;
            m_rememberToggle.SetActive(true);
        }

        // 文本框
        if ((HintType.Text & g_type) == HintType.Text)
        {
            // The two-character text "/n" in g_text is turned into a real line break.
            m_text.text = g_text.Replace("/n", "\n");
            m_text.gameObject.SetActive(true);
        }
			
		// buff框
		if ((HintType.Buff & g_type) == HintType.Buff && s_buffIcon != string.Empty) 
		{
			m_itemIcon.gameObject.SetActive(true);
			m_infoBackGound.gameObject.SetActive(false);
			m_itemIcon.spriteName = s_buffIcon;
            // The icon's collider is on only when there is info text, so pressing an icon without
            // info does nothing.
            if (s_buffInfo == string.Empty)
            {
                BoxCollider buffIconCollider = m_itemIcon.GetComponent<BoxCollider>();
                buffIconCollider.enabled = false;
            }
            else
            {
                BoxCollider buffIconCollider = m_itemIcon.GetComponent<BoxCollider>();
                buffIconCollider.enabled = true;
            }
		}
    }

    public void TouchExitOnClick()
    {
    }

    public void ExitButtonOnClick()
    {
        // Closes without calling any of the button callbacks.
        UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
    }

    public void LeftButtonOnClick()
    {
        AudioPlayHelper.PlaySFX(4014);
        // The buttons never close the panel themselves; a callback has to close it if that is
        // wanted.
        if (g_leftEvent != null)
        {
            g_leftEvent();
        }
    }

    public void CenterButtonOnClick()
    {
        AudioPlayHelper.PlaySFX(4014);
        if (g_centerEvent != null)
        {
            g_centerEvent();
        }
    }

    public void RightButtonOnClick()
    {
        AudioPlayHelper.PlaySFX(4014);
        if (g_rightEvent != null)
        {
            g_rightEvent();
        }
    }

    public void ToggleChange()
    {
        AudioPlayHelper.PlaySFX(4014);
        if (g_toggleEvent != null)
        {
            // Passes the toggle's value as it stands after the change.
            g_toggleEvent(m_toggle.value);
        }
    }
		
	public void ShowInfo(GameObject go, bool isPressed)
	{
		if (isPressed) 
		{
			m_infoBackGound.gameObject.SetActive(true);
			m_itemInfo.text = s_buffInfo;
		}
		else
		{
			m_infoBackGound.gameObject.SetActive(false);
		}
	}

    private void Update()
    {
        if (m_autoSend)
        {
            m_tips.gameObject.SetActive(false);
        }
        
        if (m_tips.gameObject.activeSelf)
        {

            // Remaining = 30 minus elapsed server time, clamped at 0: started at 1000, now 1012
            // gives 18 in the text with id 901120; at 1030 or later it is 0.
            long over = 30-(Helpers.serverTime - m_time);
            over = over <= 0 ? 0 : over;
            m_tips.text = string.Format(Helpers.Language(901120), over);
            if (over == 0)
            {
                // Runs on every frame that the tips label is still active with 0 left.
                Resurgence();
            }
        }
    }

    private void Resurgence()
    {
        // Asks the map server to revive with TYPE_SAVE, then closes the hint.
        ProtoNetWorkMessage.c2gs_recover_life b = new ProtoNetWorkMessage.c2gs_recover_life();
        b.recover_type = (int) ProtoNetWorkMessage.RECOVER_LIFE_TYPE.TYPE_SAVE;
        MapServer.instance.Send(b, ProtoNetWorkMessage.GameCode.cmd_c2gs_recover_life);
		UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
    }
}
