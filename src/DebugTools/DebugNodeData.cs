/*
 * One debug record: the text plus the local time at which it was created.
 */
using System;

namespace UnityCommon.DebugTools
{
    public class DebugNodeData
    {
        string m_data = null;
        DateTime m_time;

        public DebugNodeData(string data)
        {
            m_data = data;
            m_time = DateTime.Now.ToLocalTime();
        }

        public override string ToString()
        {
            // ToLongDateString shows only the date, so records from the same day print the same
            // prefix.
            return string.Format("{0}  {1}", m_time.ToLongDateString(), m_data);
        }
    }
}
