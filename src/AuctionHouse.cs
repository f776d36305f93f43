/*
 * Switches the auction window between its browse, shelf and consignment panels, showing one at a
 * time and marking the matching tab button as selected through SetTagle. Start opens the browse
 * tab, and closing resets to it before handing the window back to UIManager.
 */
using UnityEngine;
using SingleInstance;

public class AuctionHouse : MonoBehaviour
{
    #region INSPECTOR

    /// <summary>
    /// The three tab buttons. Each needs children named Background and Label, which SetTagle looks
    /// up by name.
    /// </summary>
    [SerializeField]
    protected GameObject BrowseBtn = null;
    [SerializeField]
    protected GameObject ShelfBtn = null;
    [SerializeField]
    protected GameObject ConsignmentBtn = null;

    [SerializeField]
    protected BrowsePanel m_BrowsePanel = null;
    [SerializeField]
    protected ShelfPanel m_ShelfPanel = null;
    [SerializeField]
    protected ConsignmentPanel m_ConsignmentPanel = null;

    #endregion

    #region MEMBER
    /// <summary>
    /// Child names and sprite names used to restyle the tabs: CHOOSE marks the active tab and
    /// NOCHOOSE the others.
    /// </summary>
    private const string BackName = "Background";
    private const string LabelName = "Label";
    private const string CHOOSE = "1button_mingcheng1";
    private const string NOCHOOSE = "1button_mingcheng2";
    #endregion
    /// <summary>
    /// The window opens on the browse tab.
    /// </summary>
    void Start()
    {
        BrowseBtnCallBack();
    }

    void Update()
    {

    }
    /// <summary>
    /// Each tab callback restyles the buttons first, then shows its own panel and hides the other
    /// two.
    /// </summary>
    public void BrowseBtnCallBack()
    {
        SetTagle(BrowseBtn);
        m_BrowsePanel.Show();
        m_ShelfPanel.Hide();
        m_ConsignmentPanel.Hide();
    }
    public void ShelfBtnCallBack()
    {
        SetTagle(ShelfBtn);
        m_BrowsePanel.Hide();
        m_ShelfPanel.Show();
        m_ConsignmentPanel.Hide();

    }
    public void ConsignmentBtnCallBack()
    {
        SetTagle(ConsignmentBtn);
        m_BrowsePanel.Hide();
        m_ShelfPanel.Hide();
        m_ConsignmentPanel.Show();

    }
    /// <summary>
    /// Resets to the browse tab before closing so the window reopens there. As the other screens of
    /// the bottom bar do, closing clears the bottom flag and raises BottomBtns with false, which
    /// shows the main screen's anchors again.
    /// </summary>
    public void CloseBtnCallBack()
    {
        m_BrowsePanel.Hide();
        m_ShelfPanel.Hide();
        m_ConsignmentPanel.Hide();
        BrowseBtnCallBack();
        SingleInstance<UIManager>.instance.CloseUI<UIActionHouse>(PanelShowStyle.Nomal);
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, null);
    }


    /// <summary>
    /// Resets all three tabs to the unselected look, then restyles sender as selected. The selected
    /// button is disabled so it cannot be clicked again, gets the CHOOSE sprite resized to its
    /// pixel size, and has its label gradient turned on. sender is expected to be one of the three
    /// tabs; a missing Background or Label child makes FindChild return null and the following
    /// GetComponent call fail.
    /// </summary>
    private void SetTagle(GameObject sender)
    {


        UIButton BrowseBtnancestor = BrowseBtn.GetComponent<UIButton>();
        UISprite BrowseBtnBack = BrowseBtn.transform.FindChild(BackName).GetComponent<UISprite>();
        UILabel BrowseBtnLabel = BrowseBtn.transform.FindChild(LabelName).GetComponent<UILabel>();
        BrowseBtnancestor.isEnabled = true;
        BrowseBtnBack.spriteName = NOCHOOSE;
        BrowseBtnBack.MakePixelPerfect();
        BrowseBtnLabel.applyGradient = false;

        UIButton ShelfBtnancestor = ShelfBtn.GetComponent<UIButton>();
        UISprite ShelfBtnBack = ShelfBtn.transform.FindChild(BackName).GetComponent<UISprite>();
        UILabel ShelfBtnLabel = ShelfBtn.transform.FindChild(LabelName).GetComponent<UILabel>();
        ShelfBtnancestor.isEnabled = true;
        ShelfBtnBack.spriteName = NOCHOOSE;
        ShelfBtnBack.MakePixelPerfect();
        ShelfBtnLabel.applyGradient = false;

        UIButton ConsignmentBtnancestor = ConsignmentBtn.GetComponent<UIButton>();
        UISprite ConsignmentBtnBack = ConsignmentBtn.transform.FindChild(BackName).GetComponent<UISprite>();
        UILabel ConsignmentBtnLabel = ConsignmentBtn.transform.FindChild(LabelName).GetComponent<UILabel>();
        ConsignmentBtnancestor.isEnabled = true;
        ConsignmentBtnBack.spriteName = NOCHOOSE;
        ConsignmentBtnBack.MakePixelPerfect();
        ConsignmentBtnLabel.applyGradient = false;

        // Applied after the reset, so the chosen tab ends up with the selected style even though
        // the reset just cleared it.
        UIButton anc= sender.GetComponent<UIButton>();
        UISprite back =  sender.transform.FindChild(BackName).GetComponent<UISprite>();
        UILabel label= sender.transform.FindChild(LabelName).GetComponent<UILabel>();

        anc.isEnabled = false;
        back.spriteName = CHOOSE;
        back.MakePixelPerfect();
        label.applyGradient = true;
    }
}
