/// <summary>
/// Payment modes explicitly numbered zero to three, with Close at zero.
/// </summary>
public enum PayType
{
	Close       = 0,
	Official    = 1,
	Timeier     = 2,
	Inside      = 3,
}
