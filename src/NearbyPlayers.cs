/// <summary>
/// Nearby-players tab; both states show the same localized text.
/// </summary>
public class NearbyPlayers : FriendOption
{
	private void Start()
	{
		UILabel normalText = base.m_normalText;
		string text = (base.m_disabledText.text = Helpers.Language(80003));
		normalText.text = text;
	}
}
