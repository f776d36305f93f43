/*
 * Switches the settings window between its four tabs. ChangeBtnStatus first resets every panel,
 * the bottom panel and every label colour. It then marks only the chosen button with the String_2
 * sprite and the highlight colour, and shows that button's panel.
 */
using UnityEngine;

public class TopBtn : MonoBehaviour {

    /// <summary>
    /// String_2 marks the chosen tab's button sprite, and String_1 marks every other one.
    /// </summary>
    const string String_1 = "1button_mingcheng2";
    const string String_2 = "1button_mingcheng1";
    [SerializeField]
    private UILabel m_baseBtnValue;
    [SerializeField]
    private UILabel m_autoBtnValue;
    [SerializeField]
    private UILabel m_pushBtnValue;
    [SerializeField]
    private UILabel m_hangUpValue;
    [SerializeField]
    private UISprite m_baseBtnSprite;
    [SerializeField]
    private UISprite m_autoBtnSprite;
    [SerializeField]
    private UISprite m_pushBtnSprite;
    [SerializeField]
    private UISprite m_hangUpSprite;
    [SerializeField]
    private BaseSettingPanel m_basePanel;
    [SerializeField]
    private AutoDrinkPanel m_autoPanel;
    [SerializeField]
    private PushSettingPanel m_pushPanel;
    [SerializeField]
    private HangUpSettingPanel m_hangUpPanel;
    [SerializeField]
    private GameObject m_bottomPanel;
    /// <summary>
    /// Dividing each component by 255 gives the 0 to 1 range that Color expects: 238/255 is about
    /// 0.93, and the grey 226/255 is about 0.89.
    /// </summary>
    private Color Color_choose = new Color(238f / 255, 201f / 255, 102f / 255);
    private Color Color_normol = new Color(226f / 255, 226f / 255, 226f / 255);

    void Awake()
    {
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Called through the TopBtn_Ref broadcast that SystemPanel wires to it, so any tab switch
    /// anywhere lands here.
    /// </summary>
    public void ChangeBtnStatus(SettingBtnType type)
    {
        // Hiding everything up front means each case only has to enable its own panel. An enum
        // value outside the four cases leaves all panels hidden and the sprites as they were.
        m_basePanel.OnShow(false);
        m_autoPanel.OnShow(false);
        m_pushPanel.OnShow(false);
        m_hangUpPanel.OnShow(false);
        m_bottomPanel.gameObject.SetActive(false);
        m_baseBtnValue.color = Color_normol;
        m_autoBtnValue.color = Color_normol;
        m_pushBtnValue.color = Color_normol;
        m_hangUpValue.color = Color_normol;
        switch (type)
        {
            case SettingBtnType.BaseSetting:
                m_baseBtnSprite.spriteName = String_2;
                m_baseBtnValue.color = Color_choose;
                m_autoBtnSprite.spriteName = String_1;
                m_pushBtnSprite.spriteName = String_1;
                m_hangUpSprite.spriteName = String_1;
                m_basePanel.OnShow(true);
                // Only the base tab turns the bottom panel back on; the other tabs leave it
                // hidden.
                m_bottomPanel.gameObject.SetActive(true);
                break;
            case SettingBtnType.AutoDrink:
                m_baseBtnSprite.spriteName = String_1;
                m_autoBtnSprite.spriteName = String_2;
                m_autoBtnValue.color = Color_choose;
                m_pushBtnSprite.spriteName = String_1;
                m_hangUpSprite.spriteName = String_1;
                m_autoPanel.OnShow(true);
                break;
            case SettingBtnType.PushSetting:
                m_baseBtnSprite.spriteName = String_1;
                m_autoBtnSprite.spriteName = String_1;
                m_pushBtnSprite.spriteName = String_2;
                m_pushBtnValue.color = Color_choose;
                m_hangUpSprite.spriteName = String_1;
                m_pushPanel.OnShow(true);
                break;
            case SettingBtnType.HangUp:
                m_baseBtnSprite.spriteName = String_1;
                m_autoBtnSprite.spriteName = String_1;
                m_pushBtnSprite.spriteName = String_1;
                m_hangUpSprite.spriteName = String_2;
                m_hangUpValue.color = Color_choose;
                m_hangUpPanel.OnShow(true);
                break;
        }
        // Runs after the sprite names change, so each widget's size follows its new sprite.
        m_baseBtnSprite.MakePixelPerfect();
        m_autoBtnSprite.MakePixelPerfect();
        m_pushBtnSprite.MakePixelPerfect();
        m_hangUpSprite.MakePixelPerfect();
    }
}
