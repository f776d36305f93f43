/// <summary>
/// 时间点计费
/// Pays a recharge through the platform SDK (AllSDKManager.Pay): the order id, as the other pay
/// paths make it, the price, the product and the role and server it is for. The SDK reports the
/// outcome; the server credits what is paid.
/// </summary>
public class TimePay
{
    public void Connection(Pay pay)
    {
        Connection(pay.m_realMoney, pay.m_appstroneID, pay.m_name);
    }

    public void Connection(PayDef pay)
    {
        Connection(pay.m_realMoney, pay.m_appproductID, pay.m_name);
    }

    private void Connection(int price, string productId, string name)
    {
        // 生成订单标识
        string order = Helpers.GetMD5(System.DateTime.Now.ToBinary().ToString());
        GamePlayerInfo info = Helpers.playerInfo;
        string roleId = info == null ? string.Empty : info.m_ID.ToString();
        string roleName = info == null ? string.Empty : info.m_name;
        SingleInstance.MonoSingleInstanceDontDestroy<AllSDKManager>.instance.Pay(order, price, productId, name, roleId, roleName, Game.m_serverID, string.Empty);
    }
}
