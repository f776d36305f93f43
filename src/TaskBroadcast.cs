/// <summary>
/// Task broadcast codes implicitly numbered from Show at zero; the Offer entries run fifteen to
/// nineteen, so inserting earlier shifts them.
/// </summary>
public enum TaskBroadcast
{
    Show,
    Hide,
    TaskListChange,
    TargetNumberChange,
    NpcOnClick,
    AllowGetOrComplete,
    MainReceivePhoney,
    TaskItemOnClick,
    NpcTaskItemOnClick,
    CloseTurnItemIn,
    TurnItemInOpenBag,
    TurnItemInSelect,
    JumpTaskRefresh,
    JumpTaskItemOnClick,
    TaskTypeButton,
    Offer_Show,//悬赏任务显示界面
    Offer_Refresh,//悬赏任务刷新
    Offer_Spend,//悬赏任务花元宝
    Offer_Receive,//悬赏任务领取
    Offer_TaskNumber,//悬赏任务数值改变
}
