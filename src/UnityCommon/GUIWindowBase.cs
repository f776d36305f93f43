using UnityEngine;

namespace UnityCommon
{
    /// <summary>
    /// A debug window drawn with the immediate GUI inside m_rect; DrawWindow draws its content.
    /// </summary>
    public abstract class GUIWindowBase
    {
        protected Rect m_rect;

        public GUIWindowBase(Rect rect)
        {
            m_rect = rect;
        }

        protected abstract void DrawWindow();
    }
}
