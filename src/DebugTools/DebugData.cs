/*
 * Holds one debug category's records in arrival order. DebugManager keeps one of these per type,
 * and DebugWindows reads m_data directly to list them.
 */
using System.Collections.Generic;


namespace UnityCommon.DebugTools
{
    public class DebugData
    {
        /// <summary>
        /// 每个类型记录的最大数据为120条，当有新数据加入时删除最早数据
        /// </summary>
        private const int MAX_LENGTH = 120;

        public List<DebugNodeData> m_data = null;
        public DebugData()
        {
            m_data = new List<DebugNodeData>();
        }

        /// <summary>
        /// 添加数据，当超过最大长度时删除最早数据
        /// </summary>
        /// <param name="data"></param>
        public void Add(string data)
        {
            DebugNodeData d = new DebugNodeData(data);
            m_data.Add(d);

            // Each call adds only one entry, so one removal keeps the count at 120; RemoveAt(0)
            // shifts every remaining item.
            if (m_data.Count > MAX_LENGTH)
            {
                m_data.RemoveAt(0);
            }
        }
    }
}
