/// <summary>
/// Social kinds numbered None zero, Friend one, Mail two.
/// </summary>
public enum  Social_Type
{
	None = 0,
	Friend,
	Mail,
}
