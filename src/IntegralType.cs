/// <summary>
/// Integral categories numbered one to four: vip, level, pay, use.
/// </summary>
public enum IntegralType
{
    vip = 1,
    level = 2,
    pay = 3,
    use = 4,
}
