/*
 * Exposes one UILoginBroadcastEvent through instance for login broadcast subscriptions.
 */
using UnityCommon;
using SingleInstance;

public class UILBE : SingleInstance<UILoginBroadcastEvent>
{
	public UILBE():base()
	{ }
}
