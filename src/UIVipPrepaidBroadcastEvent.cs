/*
 * Event channel keyed by VIPBroadcast that the VIP panels share through SingleInstance.
 */
using UnityEngine;
using UnityCommon;
using SingleInstance;

public class UIVIPBE:SingleInstance<UIVipPrepaidBroadcastEvent>
{

}

public class UIVipPrepaidBroadcastEvent : EventControler<VIPBroadcast>
{
}
