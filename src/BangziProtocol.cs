/*
 * A consent panel shows two agreement texts, each with its own checkbox, and a confirm button that
 * stays greyed out until both boxes are ticked. Start fills both labels, sets the button state and
 * subscribes the click handler, which OnDestroy removes again. A confirm click closes the
 * UIBangziProtocol panel, stores B_FristProtocol as 1 in the local save file and saves it.
 */
using UnityEngine;
using UnityCommon;

public class BangziProtocol : MonoBehaviour
{

    [SerializeField]
    protected UIButton BtnGameObject;
    [SerializeField]
    protected UISprite Left;
    [SerializeField]
    protected UISprite Right;

    [SerializeField]
    protected UILabel leftLabel;
    [SerializeField]
    protected UILabel rightLabel;

    /// <summary>
    /// Both flags start false, so the checkenble call in Start greys out the button until each
    /// checkbox has been clicked an odd number of times.
    /// </summary>
    bool m_left = false;
    bool m_right=false;
    void Start()
    {
        ShowLabel();
        checkenble();
        UIEventListener.Get(BtnGameObject.gameObject).onClick += btnCallBack;
    }

    void OnDestroy()
    {
        UIEventListener.Get(BtnGameObject.gameObject).onClick -= btnCallBack;
    }

    /// <summary>
    /// 左边checkbox
    /// </summary>
    public void LeftCallBack()
    {
        // Each call flips the flag, so a second click unticks the box and greys the button again
        // through checkenble.
        m_left = !m_left;
        Left.gameObject.SetActive(m_left);
        checkenble();
    }

    /// <summary>
    /// 右边checkbox
    /// </summary>
    public void RightCallBack()
    {
        m_right = !m_right;
        Right.gameObject.SetActive(m_right);
        checkenble();
    }
    /// <summary>
    /// 置灰领取按钮
    /// </summary>
    private void checkenble()
    {
        // This parses as m_left && (m_right == true), so the flag is true only when both boxes are
        // ticked.
        bool flag = m_left && m_right == true ? true : false;
        BtnGameObject.isEnabled = flag;
    }
    /// <summary>
    /// button回调
    /// </summary>
    private void btnCallBack(GameObject sender)
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIBangziProtocol>(PanelShowStyle.Nomal);
            // The flag is written and then saved right away, so the stored value of 1 survives a
            // restart.
            SingleInstance.SingleInstance<LocallySaveFile>.instance.B_FristProtocol = 1;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.Save();
        Debug.LogError("LocallySaveData.instance.B_FristProtocol " + SingleInstance.SingleInstance<LocallySaveFile>.instance.B_FristProtocol);
    }

    /// <summary>
    /// 显示协议文字内容
    /// </summary>
    private void ShowLabel()
    {
        string text = string.Empty;
        // The range is inclusive, so 48 language entries are joined with no separator, and each
        // literal "/n" pair becomes a real line break.
        for (int i = 952501; i <= 952548; i++)
        {
            text += Helpers.Language(i).Replace("/n", "\n");
        }
        leftLabel.text = text;
        string text1 = string.Empty;
        for (int i = 952601; i <= 952628; i++)
        {
            text1 += Helpers.Language(i).Replace("/n", "\n");
        }
        rightLabel.text = text1;
    }
}
