/*
 * Character panel that loads its UI resource asynchronously and then drives two child components,
 * the Left and Right parts of the loaded clone. Until MeshInitOver runs, both references are null,
 * so Show, Hide and ShowAttribute skip them. An attribute request made before loading finishes is
 * stored in isShowAttribute and replayed once loading succeeds.
 */
using UnityEngine;

public class UIMainCharacter : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIMainCharacter";

    private characterLeft m_characterLeft;
    private characterRight m_characterRight;
    private bool b_Init = false;
    private bool isShowAttribute = false;

    void Start()
    {
        name = Name;
        InitResource(Name, MeshInitOver);
    }
    void OnDestroy()
    {

    }

    public override bool IsShield()
    {
        return true;
    }
    public override void Show()
    {
        base.Show();
        AudioPlayHelper.PlaySFX(4001);
        if (m_characterLeft != null)
        {
            m_characterLeft.InitMainEquip();
        }

        if (m_characterRight != null)
        {
            m_characterRight.OnRecaver();
        }
    }
    public override void Hide()
    {
        // Like Show, the Left child is only touched once the resource has loaded.
        if (m_characterLeft != null)
        {
            m_characterLeft.OnRecaver();
        }
        base.Hide();
    }

    /// <summary>
    /// Opens the attribute view on the Right child. Before the resource has loaded, it only sets
    /// isShowAttribute so that MeshInitOver can call this method again.
    /// </summary>
    public void ShowAttribute()
    {
        if (m_characterRight != null)
        {
            m_characterRight.AttributeBtnChangeCallBack();
            isShowAttribute = false;
        }
        else
        {
            isShowAttribute = true;
        }
    }

    private void MeshInitOver(bool b)
    {
        if (b)
        {
            b_Init = true;
            // Both children are looked up under the clone that InitResource creates, for example
            // UIMainCharacter(Clone)/Left and UIMainCharacter(Clone)/Right.
            m_characterLeft = transform.FindChild(string.Format("{0}(Clone)/Left", Name)).GetComponent<characterLeft>();
            m_characterRight = transform.FindChild(string.Format("{0}(Clone)/Right", Name)).GetComponent<characterRight>();
            m_characterLeft.InitMainEquip();
            if (isShowAttribute)
            {
                ShowAttribute();
            }
        }
    }
}
