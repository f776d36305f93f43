/*
 * Switches the right half of the main player panel between four views: equipment, attributes,
 * wings and king mode. Each switch method shows one view and hides the others. It gives the chosen
 * tab the selected sprite and highlight color and disables its button, while the other tabs return
 * to normal. Start and OnRecaver both return to the equipment view, and the wing view opens only
 * once its function is unlocked.
 */
using UnityEngine;
using CommonEnum;
using UnityCommon.DebugTools;
/// <summary>
///  主玩家右侧
/// </summary>
public class characterRight : MonoBehaviour
{
    /// <summary>
    /// 没选中时的图片名称
    /// </summary>
    private const string STRING_5 = "1button_mingcheng2";
    /// <summary>
    /// 选中时的图片名称
    /// </summary>
    private const string STRING_6 = "1button_mingcheng1";
    /// <summary>
    ///  装备面板
    /// </summary>
    [SerializeField]
    private characterEquipPanel m_equipPanel = null;
    /// <summary>
    /// 属性面板
    /// </summary>
    [SerializeField]
    private characterAttributePanel m_attributePanel = null;
    /// <summary>
    /// 翅膀面板
    /// </summary>
    [SerializeField]
    private characterWingPanel m_wingPanel = null;
    /// <summary>
    /// 王者模式面板
    /// </summary>
    [SerializeField]
    private CharacterKingPanel m_kingPanel = null;
    #region UI子物体
    #region 标签
    /// <summary>
    /// 装备
    /// </summary>
    [SerializeField]
    private UILabel m_equipBtnValue = null;
    /// <summary>
    /// 属性
    /// </summary>
    [SerializeField]
    private UILabel m_attributeBtnValue = null;
    /// <summary>
    /// 翅膀
    /// </summary>
    [SerializeField]
    private UILabel m_wingBtnValue = null;
    #endregion

    #region 精灵
    /// <summary>
    /// 装备
    /// </summary>
    [SerializeField]
    private UISprite m_equipSprite = null;
    /// <summary>
    /// 属性
    /// </summary>
    [SerializeField]
    private UISprite m_attributeSprite = null;
    /// <summary>
    /// 翅膀
    /// </summary>
    [SerializeField]
    private UISprite m_wingSprite = null;
    #endregion

    #region 按钮
    /// <summary>
    /// 装备
    /// </summary>
    [SerializeField]
    private UIButton m_equipBtn = null;
    /// <summary>
    /// 属性
    /// </summary>
    [SerializeField]
    private UIButton m_attributeBtn = null;
    /// <summary>
    /// 翅膀
    /// </summary>
    [SerializeField]
    private UIButton m_wingBtn = null;
    /// <summary>
    /// 王者模式按钮
    /// </summary>
    [SerializeField]
    private GameObject m_kingBtn = null;
    #endregion
    #endregion

    #region UI初始化
    void Start()
    {
        // Only the king button is wired in code here; the other switch methods are public.
        UIEventListener.Get(m_kingBtn).onClick = KingBtnCallBack;
        // Start opens on the equipment view.
        EquipBtnChangeCallBack();
    }
    #endregion

    #region 功能函数
    /// <summary>
    /// 面板关闭回收
    /// </summary>
    public void OnRecaver()
    {
        // Closing resets the panel to the equipment view so that it reopens there.
        EquipBtnChangeCallBack();
        return;
    }

    #region 分页相关

    /// <summary>
    /// 装备分页
    /// </summary>
    public void EquipBtnChangeCallBack()
    {
        // The attribute panel is switched through OnShow with a flag rather than OnHide, and the
        // wing panel only through SetActive.
        m_equipPanel.OnShow(PackageLeftMenu.Menu_Character);
        this.m_wingPanel.gameObject.SetActive(false);
        m_attributePanel.OnShow(false);
        m_kingPanel.OnHide(); 
        // The highlight color marks the chosen tab's label and the grey marks the others; every
        // switch method repeats the same two values.
        m_equipBtnValue.color = new Color(0.93333334f, 0.7882353f, 0.4f);
        m_attributeBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        m_wingBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        // The selected tab's button is disabled so it cannot be pressed again, and the others are
        // re-enabled.
        m_equipBtn.isEnabled = false;
        m_attributeBtn.isEnabled = true;
        m_wingBtn.isEnabled = true;
        m_equipSprite.spriteName = STRING_6;
        m_attributeSprite.spriteName = STRING_5;
        m_wingSprite.spriteName = STRING_5;
        m_equipSprite.MakePixelPerfect();
        m_attributeSprite.MakePixelPerfect();
        m_wingSprite.MakePixelPerfect();
    }

    /// <summary>
    /// 属性分页
    /// </summary>
    public void AttributeBtnChangeCallBack()
    {
        m_equipPanel.OnHide();
        this.m_wingPanel.gameObject.SetActive(false);
        // Same pattern as the equipment view, with the attribute tab selected.
        m_attributePanel.OnShow(true);
        m_kingPanel.OnHide(); 
        m_equipBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        m_attributeBtnValue.color = new Color(0.93333334f, 0.7882353f, 0.4f);
        m_wingBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        m_equipBtn.isEnabled = true;
        m_attributeBtn.isEnabled = false;
        m_wingBtn.isEnabled = true;
        m_equipSprite.spriteName = STRING_5;
        m_attributeSprite.spriteName = STRING_6;
        m_wingSprite.spriteName = STRING_5;
        m_equipSprite.MakePixelPerfect();
        m_attributeSprite.MakePixelPerfect();
        m_wingSprite.MakePixelPerfect();
    }

    /// <summary>
    ///  翅膀功能
    /// </summary>
    public void WingBtnCallBack()
    {
        // When the function is locked, this shows the unlocking task and returns before any view
        // or tab state changes.
        if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(Function_Type.Wing_Fun))
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(Function_Type.Wing_Fun);
            return ;
        }
        m_attributePanel.OnShow(false);
        this.m_wingPanel.gameObject.SetActive(true);
        m_equipPanel.OnHide();
        m_kingPanel.OnHide(); 
        m_equipBtn.isEnabled = true;
        m_attributeBtn.isEnabled = true;
        m_wingBtn.isEnabled = false;
        m_equipSprite.spriteName = STRING_5;
        m_attributeSprite.spriteName = STRING_5;
        m_wingSprite.spriteName = STRING_6;
        m_equipBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        m_attributeBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        m_wingBtnValue.color = new Color(0.93333334f, 0.7882353f, 0.4f);
        m_equipSprite.MakePixelPerfect();
        m_attributeSprite.MakePixelPerfect();
        m_wingSprite.MakePixelPerfect();
    }

    /// <summary>
    ///  王者模式面板开启
    /// </summary>
    /// <param name="sender"></param>
    private void KingBtnCallBack(GameObject sender)
    {
        // King mode has no tab among these three, so all three return to normal and enabled, and
        // the king panel opens last.
        m_attributePanel.OnShow(false);
        this.m_wingPanel.gameObject.SetActive(false);
        m_equipPanel.OnHide();
        m_equipBtn.isEnabled = true;
        m_attributeBtn.isEnabled = true;
        m_wingBtn.isEnabled = true;
        m_equipSprite.spriteName = STRING_5;
        m_attributeSprite.spriteName = STRING_5;
        m_wingSprite.spriteName = STRING_5;
        m_equipBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        m_attributeBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        m_wingBtnValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        m_equipSprite.MakePixelPerfect();
        m_attributeSprite.MakePixelPerfect();
        m_wingSprite.MakePixelPerfect();
        m_kingPanel.OnShow();
    }
    #endregion



    #endregion
}
