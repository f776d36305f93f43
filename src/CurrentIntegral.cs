/*
 * Switches an integral panel between three views: shop, turntable and rules. OpenShoping and
 * OpenTryntable send the matching request through IntegralDataMgr, show one content panel and hide
 * the other, while OpenRule hides both and shows the rule text. Each of the three also sets every
 * tab's enabled flag, sprite and label color, so the current tab looks selected and can't be
 * pressed. Start fills in the rule text and fits its collider. The ScoreRemind subscription, held
 * from Awake to OnDestroy, keeps the two remind markers in step with the manager's flags.
 */
using UnityEngine;
using SingleInstance;

public class CurrentIntegral : MonoBehaviour
{
    /// <summary>
    /// Tab sprite names: btn_state_1 is given to unselected tabs and btn_state_2 to the selected
    /// one in every Open method below.
    /// </summary>
    const string btn_state_1 = "1button_mingcheng2";
    const string btn_state_2 = "1button_mingcheng1";

    /// <summary>
    /// Colors given on a 0–255 scale and divided into Unity's 0–1 range, e.g. 226/255 ≈ 0.886.
    /// color_state_1 goes with unselected tab labels, color_state_2 with the selected one.
    /// </summary>
    Color color_state_1 = new Color(226 / 255.0f, 226 / 255.0f, 226 / 255.0f);
    Color color_state_2 = new Color(238 / 255.0f, 201 / 255.0f, 102 / 255.0f);
    [SerializeField]
    protected Shoping m_shopingPanel;
    [SerializeField]
    protected Truntable m_truntablePanel;
    [SerializeField]
    protected UISprite m_shopingSprite;
    [SerializeField]
    protected UISprite m_truntableSprite;
    [SerializeField]
    protected UILabel m_shopingLable;
    [SerializeField]
    protected UILabel m_truntableLable;
    [SerializeField]
    protected UIButton m_shopingBtn;
    [SerializeField]
    protected UIButton m_truntableBtn;
	
    [SerializeField]
    protected GameObject m_TruntRemind;
    [SerializeField]
    protected GameObject m_ShopingRemind;

    //规则相关
    [SerializeField]
    private UIButton m_ruleButton;
    [SerializeField]
    private UISprite m_ruleSprite;
    [SerializeField]
    private UILabel m_ruleLabel;
    [SerializeField]
    private UILabel m_ruleText;
    [SerializeField]
    private GameObject m_rule;



    private void Awake()
    {
        // Paired with the removal in OnDestroy, so the handler is not called on a destroyed
        // object.
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ScoreRemind, TruntRemind);
    }
    void Start()
    {
        m_ruleLabel.text = Helpers.Language(906201);
        // The localized pieces may contain the two-character sequence "/n". It is turned into a
        // real line break before the four pieces are joined in the order shown.
        m_ruleText.text = Helpers.Language(906202).Replace("/n", "\n") + Helpers.Language(906205).Replace("/n", "\n")
            + Helpers.Language(906203).Replace("/n", "\n") + Helpers.Language(906206).Replace("/n", "\n");

        // Fits the label's collider to the laid-out text. For a 400×120 label, width >> 1 gives x
        // = 200 and the y term gives -60, so the box spans from the label origin rightward and
        // downward. If there is no collider, nothing is resized.
        BoxCollider c = m_ruleText.gameObject.GetComponent<BoxCollider>();
        if (c != null)
        {
            c.center = new Vector3(m_ruleText.width >> 1, m_ruleText.height * (-0.5f), 0);
            c.size = new Vector3(m_ruleText.width, m_ruleText.height);
        }
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ScoreRemind, TruntRemind);
    }
    public void Close()
    {
        SingleInstance<UIManager>.instance.Close<UIIntegralturntable>(PanelShowStyle.UpToSlide);
    }

    public void OpenShoping()
    {
        // Sends the shop-open request before switching views.
        SingleInstance<IntegralDataMgr>.instance.SendScoreShopOpen();
        m_shopingPanel.OnShow();
        m_truntablePanel.OnHide();
        // The selected tab's button is disabled so it can't be pressed again, and the other tab is
        // re-enabled.
        m_shopingBtn.isEnabled = false;
        m_truntableBtn.isEnabled = true;
        m_shopingSprite.spriteName = btn_state_2;
        m_truntableSprite.spriteName = btn_state_1;
        m_shopingLable.color = color_state_2;
        m_truntableLable.color = color_state_1;

        // MakePixelPerfect resizes each sprite to its new image after the sprite name changes.
        m_shopingSprite.MakePixelPerfect();
        m_truntableSprite.MakePixelPerfect();

        // Leaving the rule view: the rule tab goes back to the unselected look and the rule
        // content is hidden.
        m_ruleButton.isEnabled = true;
        m_ruleSprite.spriteName = btn_state_1;
        m_ruleLabel.color = color_state_1;
        m_rule.SetActive(false);

        m_ruleSprite.MakePixelPerfect();

    }

    public void OpenTryntable()
    {
        SingleInstance<IntegralDataMgr>.instance.SendScoreOpen();
        m_truntablePanel.OnShow();
        m_shopingPanel.OnHide();
        m_shopingBtn.isEnabled = true;
        m_truntableBtn.isEnabled = false;
        m_shopingSprite.spriteName = btn_state_1;
        m_truntableSprite.spriteName = btn_state_2;
        m_shopingLable.color = color_state_1;
        m_truntableLable.color = color_state_2;

        m_shopingSprite.MakePixelPerfect();
        m_truntableSprite.MakePixelPerfect();

        m_ruleButton.isEnabled = true;
        m_ruleSprite.spriteName = btn_state_1;
        m_ruleLabel.color = color_state_1;
        m_rule.SetActive(false);

        m_ruleSprite.MakePixelPerfect();
    }

    /// <summary>
    /// Unlike the other two tabs, this sends no request. It hides both content panels and leaves
    /// only the rule text showing.
    /// </summary>
    public void OpenRule()
    {
        m_truntablePanel.OnHide();
        m_shopingPanel.OnHide();
        m_shopingBtn.isEnabled = true;
        m_truntableBtn.isEnabled = true;
        m_shopingSprite.spriteName = btn_state_1;
        m_truntableSprite.spriteName = btn_state_1;
        m_shopingLable.color = color_state_1;
        m_truntableLable.color = color_state_1;

        m_shopingSprite.MakePixelPerfect();
        m_truntableSprite.MakePixelPerfect();

        m_ruleButton.isEnabled = false;
        m_ruleSprite.spriteName = btn_state_2;
        m_ruleLabel.color = color_state_2;
        m_rule.SetActive(true);

        m_ruleSprite.MakePixelPerfect();

    }


    /// <summary>
    /// Hides both content panels without touching the tab buttons or the rule view.
    /// </summary>
    public void CloseAll()
    {
        m_shopingPanel.OnHide();
        m_truntablePanel.OnHide();
    }
  

    /// <summary>
    /// Handler for ScoreRemind. The turntable marker follows CanScore and the shop marker follows
    /// CanByScoreItem.
    /// </summary>
    private void TruntRemind()
    {
        m_TruntRemind.SetActive(SingleInstance<IntegralDataMgr>.instance.CanScore);
        m_ShopingRemind.SetActive(SingleInstance<IntegralDataMgr>.instance.CanByScoreItem);
    }
}
