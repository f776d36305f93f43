/// <summary>
/// Pay channel the server reports: 0 closed, 1 in-app purchase, 2 time-point billing, 3 platform pay
/// (as GrowthFundActivityPanel.PaidType and PrepaidPanel switch on it).
/// </summary>
public enum VIPPaidType
{
    NONE = 0,
    UNITY = 1,
    TIMEPAY = 2,
    YSDK = 3,
}
