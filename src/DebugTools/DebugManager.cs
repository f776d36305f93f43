/*
 * Keeps the debug records of each DebugTypeEnum value in its own DebugData, filled by DebugHelper
 * and read by DebugWindows.
 */
using System.Collections.Generic;
using SingleInstance;

namespace UnityCommon.DebugTools
{
    public class DebugManager : SingleInstance<DebugManager>
    {
        /// <summary>
        /// 保存所有调试信息，每个类型保存固定条数记录
        /// </summary>
        public Dictionary<DebugTypeEnum, DebugData> m_dic = null;

        public DebugManager()
        {
            m_dic = new Dictionary<DebugTypeEnum, DebugData>();
        }

        /// <summary>
        /// 获得
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public DebugData GetData(DebugTypeEnum e)
        {
            if (!m_dic.ContainsKey(e))
            {
                // A type that has never been logged has no entry, so callers get null rather than
                // an empty list.
                return null;
            }
            return m_dic[e];
        }

        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="e"></param>
        /// <param name="data"></param>
        public void AddData(DebugTypeEnum e, string data)
        {
            if (!m_dic.ContainsKey(e))
            {
                // Entries are created on first use, so a type's DebugData exists only after its
                // first record.
                m_dic.Add(e, new DebugData());
            }
            m_dic[e].Add(data);
        }
    }
}
