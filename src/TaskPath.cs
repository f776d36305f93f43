/*
 * Parses a ','-separated waypoint: a transfer id plus either x,z or x,y,z, read with the invariant
 * culture so '.' is always the decimal point. Build splits a ';' string into the receive, complete
 * and target paths that Task.Process routes to, and legality treats a zero position as no
 * waypoint.
 */
using System;
using System.Globalization;

using UnityEngine;

/// <summary>
/// 任务路径
/// </summary>
public class TaskPath
{
    private int m_transferId;
    private Vector3 m_position = Vector3.zero;
    /// <summary>
    /// 任务路径配置解析
    /// </summary>
    /// <param name="s">路径配置字符串</param>
    public TaskPath(string s)
    {
        if (s != null && s.Length > 0)
        {
            string[] data = s.Split(',');

            // "5,12.5,30" gives transfer id 5 and position (12.5, 0, 30). Any field count other
            // than 3 or 4 leaves the id at 0 and the position at zero.
            switch (data.Length)
            {
                case 3:

                    int.TryParse(data[0], out m_transferId);
                    float.TryParse(data[1], NumberStyles.Float, CultureInfo.InvariantCulture, out m_position.x);
                    float.TryParse(data[2], NumberStyles.Float, CultureInfo.InvariantCulture, out m_position.z);

                    break;
                case 4:

                    int.TryParse(data[0], out m_transferId);
                    float.TryParse(data[1], NumberStyles.Float, CultureInfo.InvariantCulture, out m_position.x);
                    float.TryParse(data[2], NumberStyles.Float, CultureInfo.InvariantCulture, out m_position.y);
                    float.TryParse(data[3], NumberStyles.Float, CultureInfo.InvariantCulture, out m_position.z);

                    break;
            }
        }
    }
    #region 屬性訪問

    /// <summary>
    /// 传送门id
    /// </summary>
    public int transferId
    {
        get { return m_transferId; }
    }
    /// <summary>
    /// 坐标
    /// </summary>
    public Vector3 position
    {
        get { return m_position; }
    }
    /// <summary>
    /// 合法性
    /// </summary>
    public bool legality
    {
        // An all-zero position counts as illegal, which makes Task.Process carry out the target
        // without routing.
        get { return !m_position.Equals(Vector3.zero); }
    }
    #endregion
    /// <summary>
    /// 构建任务路径
    /// </summary>
    /// <param name="path">路径配置字符串</param>
    /// <param name="tp1">接收</param>
    /// <param name="tp2">完成</param>
    /// <param name="tp3">目标</param>
    public static void Build(string path, ref TaskPath tp1, ref TaskPath tp2, ref TaskPath tp3)
    {
        string[] array = path.Split(';');

        // Only exactly three parts assign the paths; any other count leaves the caller's
        // references unchanged.
        if (array.Length == 3)
        {
            tp1 = new TaskPath(array[0]);
            tp2 = new TaskPath(array[1]);
            tp3 = new TaskPath(array[2]);
        }
    }
}
