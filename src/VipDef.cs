/*
 * Holds one VIP tier record read from a binary stream; its key is the m_money amount, not a
 * separate id field.
 */
using UnityEngine;

public class VipDef
{
	public int m_money = 0;
	public int m_viplevel = 0;
	public int m_buygold = 0;
	public int m_title = 0;
	public string m_vipIntorduce = null;
	public string m_awardItems = null;
	public string m_awardItems_everyday = null;
	public int m_offline_exp = 0;
	public string m_add_exp_item = null;
	public int m_league_warehouse_num = 0;
	public int m_devote_times = 0;
	public int m_expreel_times = 0;
	
	public VipDef()
	{
	}
	
	/// <summary>
	/// Reads four ints, three strings, one int, one string and three ints, in that order.
	/// </summary>
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_money = reader.ReadInt32();
		m_viplevel = reader.ReadInt32();
		m_buygold = reader.ReadInt32();
		m_title = reader.ReadInt32();
		m_vipIntorduce = reader.ReadString();
		m_awardItems = reader.ReadString();
		m_awardItems_everyday = reader.ReadString();
		m_offline_exp = reader.ReadInt32();
		m_add_exp_item = reader.ReadString();
		m_league_warehouse_num = reader.ReadInt32();
		m_devote_times = reader.ReadInt32();
		m_expreel_times = reader.ReadInt32();
	}

	/// <summary>
	/// Two records with equal m_money share a key.
	/// </summary>
	public int GetKey()
	{
		return m_money;
	}
	
}
