/*
 * Holds one attribute change: a name code, a signed amount and a sprite name fixed at construction
 * from the amount's sign, with zero taking the decrease sprite.
 */
using UnityEngine;

public class PropertiesDate {
    private string m_nameStr;
    private int m_num;
    private string m_sprName;
    public PropertiesDate(string name,int num)
    {
        m_nameStr = name;
        m_num = num;
        m_sprName = num > 0 ? "icon_sheng" : "icon_jiang";
    }
    public string nameStr
    {
        get { return m_nameStr; }
    }
    public int num
    {
        get { return m_num; }
    }
    public string sprName
    {
        get { return m_sprName; }
    }
}
