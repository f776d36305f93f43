/*
 * Runs the guild house screen as a three-tab switcher for the exchange, donate and recycle
 * sub-panels. Each tab button's click handler highlights that button through SetBtnHandler, shows
 * its panel and hides the other two. OnShow always opens on the exchange tab. Start subscribes the
 * log panel to the Guild_House_Log UI event and wires the clicks, and OnDestroy removes exactly
 * those subscriptions again.
 */
using UnityEngine;
using SingleInstance;
using System.Collections.Generic;
using ProtoNetWorkMessage;

public class HouseFace : MonoBehaviour
{
    private readonly string BACK_ACTIVATE_NAME = "1fra_zhangjiemingcheng1";
    private readonly string BACK_UNACTIVATE_NAME = "1fra_zhangjiemingcheng2";
    /// <summary>
    /// The active and inactive label colours pass 255f as alpha; Unity clamps colour components to
    /// the 0–1 range when rendering.
    /// </summary>
    private Color LABEL_ACTIVATE_COLOR = new Color(0.93333334f, 0.7882353f, 0.4f, 255f);
    private Color LABEL_UNACTIVATE_COLOR = new Color(0.8862745f, 0.8862745f, 0.8862745f, 255f);

    [SerializeField]
    protected GameObject exchangeBtn;
    [SerializeField]
    protected GameObject donateBtn;
    [SerializeField]
    protected GameObject recycleBtn;

    [SerializeField]
    protected List<UISprite> backLis;
    [SerializeField]
    protected List<UILabel> labelLis;

    [SerializeField]
    protected exchangepanel ExchangePanel;
    [SerializeField]
    protected donatepanel DonatePanel;
    [SerializeField]
    protected recyclepanel RecyclePanel;

    [SerializeField]
    protected logpanel LogPanel;
	// Use this for initialization
	void Start () {
        // LogPanel receives a bool through this event, so the log view can be opened from code
        // that never references this component directly.
        SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.Guild_House_Log, LogPanel.OnOpenHandler);

        UIEventListener.Get(exchangeBtn).onClick += ExChangeBtnHandler;
        UIEventListener.Get(donateBtn).onClick += DonateBtnHandler;
        UIEventListener.Get(recycleBtn).onClick += RecycleBtnHandler;
    }

    void OnDestroy()
    {
        UIEventListener.Get(exchangeBtn).onClick -= ExChangeBtnHandler;
        UIEventListener.Get(donateBtn).onClick -= DonateBtnHandler;
        UIEventListener.Get(recycleBtn).onClick -= RecycleBtnHandler;
        SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.Guild_House_Log, LogPanel.OnOpenHandler);
    }
    public void OnShow()
    {
        // The recycle tab is hidden only when the player's guild role is LEADER, and is shown for
        // every other role.
        recycleBtn.SetActive(SingleInstance<GuildInfo>.instance.m_role.Equals(RoleType.LEADER)==false);

        this.gameObject.SetActive(true);
        // Calling the handler directly with the exchange button resets both the highlight and the
        // visible panel, so reopening the screen never keeps the previous tab.
        ExChangeBtnHandler(exchangeBtn);
    }

    public void OnHide()
    {
        this.gameObject.SetActive(false);
    }

    private void ExChangeBtnHandler(GameObject go)
    {
        SetBtnHandler(go);
        ExchangePanel.OnShow();
        DonatePanel.OnHide();
        RecyclePanel.OnHide();

    }
    private void DonateBtnHandler(GameObject go)
    {
        SetBtnHandler(go);
        ExchangePanel.OnHide();
         DonatePanel.OnShow(); 
        RecyclePanel.OnHide();
    }
    private void RecycleBtnHandler(GameObject go)
    {
        SetBtnHandler(go);
        ExchangePanel.OnHide();
        DonatePanel.OnHide();
        RecyclePanel.OnShow();
    }

    /// <summary>
    /// Every sprite in backLis and every label in labelLis is reset to the inactive look first,
    /// then only the clicked button is restyled. This relies on each tab button having children
    /// named "Background" and "Label".
    /// </summary>
    private void SetBtnHandler(GameObject go)
    {
        foreach (UISprite back in backLis)
        {
            back.spriteName = BACK_UNACTIVATE_NAME;
        }

        foreach (UILabel label in labelLis)
        {
            label.color = LABEL_UNACTIVATE_COLOR;
        }

        // FindChild returns null if the child is missing, so a button without these children fails
        // here.
        go.transform.FindChild("Background").GetComponent<UISprite>().spriteName = BACK_ACTIVATE_NAME;
        go.transform.FindChild("Label").GetComponent<UILabel>().color = LABEL_ACTIVATE_COLOR;
    }
}
