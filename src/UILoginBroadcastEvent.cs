using UnityCommon;

public class UILoginBroadcastEvent : EventControler<LoginBroadcast>
{
    public static UILoginBroadcastEvent instance { get { return SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance; } }
}
