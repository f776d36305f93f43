/// <summary>
/// Time event kinds: Time, IngoreTimeScale, RealServerTime, numbered zero to two.
/// </summary>
public enum TimeEventType
{
	Time,
	IngoreTimeScale,
	RealServerTime,
}
