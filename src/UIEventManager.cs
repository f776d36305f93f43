/*
 * A UI-event dispatcher keyed by UIEventEnum, plus the UIEM singleton wrapper.
 */
using UnityEngine;
using UnityCommon;

public class UIEventManager : EventControler<UIEventEnum>
{
}

public class UIEM : SingleInstance.SingleInstance<UIEventManager>
{
}
