// Stands in for NGUI 3's TweenAlpha: fades the widget of the object from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    /// <summary>
    /// Fades go's widget from its alpha to alpha over duration seconds.
    /// </summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        UIWidget widget = go.GetComponent<UIWidget>();
        comp.from = widget != null ? widget.alpha : 1f;
        comp.to = alpha;
        return comp;
    }

    protected override void OnUpdate(float factor)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = from * (1f - factor) + to * factor;
        }
    }
}
