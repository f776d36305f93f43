/// <summary>
/// Friend-list tab; both states show the same localized text.
/// </summary>
public class MyFriend : FriendOption
{
	private void Start()
	{
		UILabel normalText = base.m_normalText;
		string text = (base.m_disabledText.text = Helpers.Language(80001));
		normalText.text = text;
	}
}
