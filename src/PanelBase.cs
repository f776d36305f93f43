using UnityEngine;

/// <summary>
/// Base for panels. Show and Hide do nothing unless overridden.
/// </summary>
public class PanelBase : MonoBehaviour
{
    public virtual void Show()
    {
    }

    public virtual void Hide()
    {
    }
}
