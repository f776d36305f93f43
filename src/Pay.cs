/*
 * Holds one recharge package: Init copies the server's pay_info fields and looks up the matching
 * PayDef by id, which supplies the store product id and the display name.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using LitJson;
using SingleInstance;

public class Pay
{
	PayDef m_info;
	public int m_id;
	public int m_type;
	public int m_realMoney;
	public int m_gameMoney;
	public int m_firstPay;
	public int m_extraAward;

	public bool m_hasGameMoney;
	public bool m_hasRealMoney;
	public bool m_hasFirstAward;
	public bool m_isBind;

	public string m_name;

	public bool m_isFirst;
	public string m_appstroneID;

	public Pay()
	{}

	public Pay(int id)
	{
		m_info = SingleInstance<PayDefManager>.instance.GetDataByID(id);
	}

	public PayDef GetInfo()
	{
		return m_info;
	}

	public bool IsFirst { get { return m_isFirst; } 
						  set { 
							m_isFirst = value; 
						}}

    public void Init(pay_info info)
    {
        m_id = info.id;
		m_info = SingleInstance<PayDefManager>.instance.GetDataByID(m_id);
		m_type = info.type;
		m_realMoney = info.real_money;
		m_gameMoney = info.game_money;
		m_firstPay = info.first_pay_award;
		m_extraAward = info.extra_award;
		// isBind counts as bound only when it equals 1.
		m_isBind = info.isBind.Equals(1);

		// When no PayDef exists for the id, m_appstroneID and m_name keep their previous values,
		// which are null for a new Pay.
		if(m_info != null)
		{
			m_appstroneID = m_info.m_appproductID;
			m_name = m_info.m_name;
		}

    }
}
