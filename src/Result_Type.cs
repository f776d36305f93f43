/// <summary>
/// Result codes where Success is zero, Fail one, TeamPromote two.
/// </summary>
public enum Result_Type
{
	Success = 0,
	Fail,
	TeamPromote
}
