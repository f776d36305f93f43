/*
 * Event controller keyed by LoginBroadcast, adding no members of its own.
 */
using UnityCommon;

public class UILoginBroadcastEvent : EventControler<LoginBroadcast>
{}
