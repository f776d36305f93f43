using SingleInstance;
using UnityCommon;

/// <summary>
/// 任务广播UI事件
/// </summary>
public class UITBE : SingleInstance<UITaskBroadcastEvent>
{
}
/// <summary>
/// 任务广播UI事件
/// </summary>
public class UITaskBroadcastEvent : EventControler<TaskBroadcast> { }
