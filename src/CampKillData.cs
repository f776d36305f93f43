/*
 * Keeps rescue notices received from the server on a stack, so the newest notice is read first.
 * Each notice is turned into display text and a map position when it arrives. PopData moves the
 * top notice into the current slot, and GetCurData reads that slot again without removing
 * anything.
 */
using ProtoNetWorkMessage;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CampKillData : SingleInstance.SingleInstance<CampKillData>
{
    public class CampKillDataInfo
    {
        public string m_str = string.Empty;
        public int m_triangleIndex;
        public int m_x;
        public int m_y;
        public int m_line;
        public int m_mapID;
        public CampKillDataInfo(gs2c_chat_rescue msg)
        {
            string des = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(900212);
            string mapName = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(msg.map_data_id).m_mapName);
            // Integer division truncates the server coordinates: x = 12345678 gives 123.
            string xy = string.Format("{0},{1}", msg.x / 100000, msg.y / 100000);
            // The localized template receives the name as {0}, line as {1}, map name as {2}, "x,y"
            // as {3} and kill name as {4}.
            m_str = string.Format(des, msg.name, msg.line_id, mapName, xy, msg.kill_name);

            m_x = msg.x / 100000;
            m_y = msg.y / 100000;
            m_mapID = msg.map_data_id;
            m_line = msg.line_id;
            m_triangleIndex = msg.triangle_index;
        }
    }

    private Stack<CampKillDataInfo> m_data;

    private CampKillDataInfo m_curData;

    public CampKillData()
    {
        m_data = new Stack<CampKillDataInfo>();
    }

    public void Add(gs2c_chat_rescue msg)
    {
        m_data.Push(new CampKillDataInfo(msg));
    }

    public CampKillDataInfo GetCurData()
    {
        return m_curData;
    }

    public CampKillDataInfo PopData()
    {
        if (m_data.Count > 0)
        {
            // The popped notice stays current until the next PopData or Clear call.
            m_curData = m_data.Pop();
        }
        else
        {
            // An empty stack clears the current slot, so callers must check the result for null.
            m_curData = null;
        }
        return m_curData;
    }

    public void Clear()
    {
        m_curData = null;
        m_data.Clear();
    }
}
