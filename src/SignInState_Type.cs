/// <summary>
/// NotCanSignIn is 0, so a day that was never set reads as not signable.
/// </summary>
public enum  SignInState_Type
{
	/// <summary>
	/// 不可签到
	/// </summary>
	NotCanSignIn = 0,
	/// <summary>
	/// 可签到
	/// </summary>
	CanSignIn,
	/// <summary>
	/// 已签到
	/// </summary>
	YetSignIn,
}
