/*
 * A base UI controller whose virtual Show and Hide switch its GameObject's active state.
 */
using UnityEngine;

/// <summary>
/// UI控制器
/// </summary>
public abstract class UIControl : MonoBehaviour, IControl
{
    public virtual void Show()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
