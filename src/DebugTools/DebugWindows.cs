/*
 * Draws a window that shows the stored records of one DebugTypeEnum value at a time, with back and
 * next buttons to change the type. Records are listed oldest first in a scroll view.
 */
using SingleInstance;
using UnityCommon;
using UnityEngine;

namespace UnityCommon.DebugTools
{
    public class DebugWindows : GUIWindowBase
    {
        /// <summary>
        /// Scroll position, kept between frames so the list does not jump back to the top.
        /// </summary>
        Vector2 m_pos = new Vector2();
        DebugTypeEnum m_e = DebugTypeEnum.ResourseLog;

        public DebugWindows(Rect rect)
            : base(rect)
        {
        }

        protected override void DrawWindow()
        {
            DrawControl();

            DebugData data = SingleInstance.SingleInstance<DebugManager>.Instance.GetData(m_e);
            {
                if (data == null)
                {
                    // When nothing has been logged for the type, only the buttons are drawn and no
                    // scroll view is begun.
                    return;
                }

                int length = data.m_data.Count;

                m_pos = GUILayout.BeginScrollView(m_pos);
                {
                    for (int i = 0; i < length; ++i)
                    {
                        GUILayout.Label(data.m_data[i].ToString());
                    }
                    GUILayout.EndScrollView();
                }
            }
        }

        private void DrawControl()
        {
            GUILayout.BeginHorizontal();
            {
                if (GUILayout.Button("back"))
                {
                    // Types are stepped through their integer values. Back moves only while the
                    // result stays above 0, and next only while it stays below 13.
                    int temp = (int)m_e - 1;
                    if (temp > 0)
                    {
                        m_e = (DebugTypeEnum)temp;
                    }
                }
                GUILayout.Label(m_e.ToString());
                if (GUILayout.Button("next"))
                {
                    int temp = (int)m_e + 1;
                    if (temp < 13)
                    {
                        m_e = (DebugTypeEnum)temp;
                    }
                }
                GUILayout.EndHorizontal();
            }
        }
    }
}
