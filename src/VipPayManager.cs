/*
 * Singleton holding the Pay entries rebuilt from the server's gs2c_get_pay_list, plus a current
 * PayInfo that other code sets and reads.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;

public class VipPayManager:SingleInstance<VipPayManager>
{
    Pay m_payInfo;

    public VipPayManager()
    {

    }

    List<Pay> list = new List<Pay>();


    /// <summary>
    /// 初始化充值列表
    /// </summary>
    /// <param name="lists"></param>
    public void Init(gs2c_get_pay_list lists)
    {

        // Cleared and refilled in place, so anyone holding PayList sees the new contents through
        // the same list instance.
        list.Clear();

        foreach(pay_info info in lists.pay_list)
        {
            Pay p = new Pay();
            p.Init(info);
            list.Add(p);
        }
    }

    public List<Pay> PayList
    {
        get { return list; }
    }

    public Pay PayInfo
    {
        get { return m_payInfo; }
        set { m_payInfo = value; }
    }
}
