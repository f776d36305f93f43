using UnityEngine;

namespace UICommon
{
    /// <summary>
    /// Shortcuts used by the UI: layers and NGUI tweens. SetLayer is also an extension of
    /// GameObject (go.SetLayer(layer)) where UICommon is used.
    /// </summary>
    public static class UICommonMethod
    {
        /// <summary>
        /// Puts go and every object under it on the layer.
        /// </summary>
        public static void SetLayer(this GameObject go, int layer)
        {
            go.layer = layer;
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; ++i)
            {
                SetLayer(t.GetChild(i).gameObject, layer);
            }
        }

        /// <summary>
        /// Fades every widget under go (go included) to the alpha over duration seconds; the
        /// colours keep their red, green and blue.
        /// </summary>
        public static void TweenColorBegin(GameObject go, float duration, float alpha)
        {
            UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
            for (int i = 0; i < widgets.Length; ++i)
            {
                TweenAlpha.Begin(widgets[i].gameObject, duration, alpha);
            }
        }

        /// <summary>
        /// Fades go's widget to the alpha over duration seconds.
        /// </summary>
        public static void TweenAlphaBegin(GameObject go, float duration, float alpha)
        {
            TweenAlpha.Begin(go, duration, alpha);
        }

        /// <summary>
        /// Moves go from where it is to the local position over duration seconds.
        /// </summary>
        public static void TweenPositionBegin(GameObject go, float duration, Vector3 pos, UITweener.Style style)
        {
            TweenPosition tween = TweenPosition.Begin(go, duration, pos);
            tween.style = style;
        }
    }
}
