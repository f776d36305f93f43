/*
 * Static entry point for logging. A call is dropped when m_debug is off or the text is null or
 * empty. Otherwise the text is stored in DebugManager under its type when m_showInWindow is on,
 * and then written to the Unity console at the matching level.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using SingleInstance;

namespace UnityCommon.DebugTools
{
    public class DebugHelper
    {

        /// <summary>
        /// Both switches are static, so changing them affects every caller at once.
        /// </summary>
        public static bool m_debug = true;
        public static bool m_showInWindow = true;       

        public static void Log(DebugTypeEnum type, string str, bool assert = true)
        {
			if(m_debug == false)
			{
				return;
			}
            if(string.IsNullOrEmpty(str))
            {
                return;
            }

            if (m_showInWindow)
            {
                DebugManager.GetInstance().AddData(type, str);
            }

            // Console text is the type name followed by the message: type Empty with "x" gives
            // "Empty log :   x".
            Debug.Log(type.ToString() + " log :   " + str);
        }

        public static void LogWarning(DebugTypeEnum type, string str, bool assert = true)
        {
            if (m_debug == false)
            {
                return;
            }
            if(string.IsNullOrEmpty(str))
            {
                return;
            }

            if (m_showInWindow)
            {
                DebugManager.GetInstance().AddData(type, str);
            }

            Debug.LogWarning(type.ToString() + " log :   " + str);
        }

        public static void LogError(DebugTypeEnum type, string str, bool assert = true)
        {
            if (m_debug == false)
            {
                return;
            }
            if(string.IsNullOrEmpty(str))
            {
                return;
            }


            if (m_showInWindow)
            {
                DebugManager.GetInstance().AddData(type, str);
            }

            Debug.LogError(type.ToString() + " log :   " + str);
        }
    }
}
