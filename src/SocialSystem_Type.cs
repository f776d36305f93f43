/// <summary>
/// Social system tabs: None zero, Chat one, Friend two.
/// </summary>
public enum SocialSystem_Type
{
	None = 0,
	Chat,
	Friend,
}
