/*
 * Plain holder of setting values with defaults: HP and MP percent lines of 80 and two item ids,
 * exposed by pass-through properties that accept any int without checks.
 */
using UnityEngine;
using UnityCommon;

public class SettingData
{
    /// <summary>
    /// 血量测试
    /// </summary>
    private int m_drinkHpId = 50000000;

    /// <summary>
    /// 蓝量测试
    /// </summary>
    private int m_drinkMpId = 50010001;

    /// <summary>
    /// The two quick keys start with the same ids as DrinkHpId and DrinkMpId but are separate
    /// fields, so setting one pair leaves the other unchanged.
    /// </summary>
    private int m_quickKeyOne = 50000000;

    private int m_quickKeyTwo = 50010001;

	/// <summary>
	/// 血量百分比
	/// </summary>
	public int m_hpLine = 80;

	/// <summary>
	/// 蓝量百分比
	/// </summary>
	public int m_mpLine = 80;

	public int HpLine
	{
		get { return m_hpLine; }
		set{ m_hpLine = value; }
	}

	public int MpLine
	{
		get{ return m_mpLine; }
		set{ m_mpLine = value; }
	}

    public int DrinkHpId
    {
        get { return m_drinkHpId; }
        set { m_drinkHpId = value; }
    }

    public int DrinkMpId
    {
        get { return m_drinkMpId; }
        set { m_drinkMpId = value; }
    }

    public int QuickKeyOne
    {
        get { return m_quickKeyOne; }
        set { m_quickKeyOne = value; }
    }

    public int QuickKeyTwo
    {
        get { return m_quickKeyTwo; }
        set { m_quickKeyTwo = value; }
    }
}
