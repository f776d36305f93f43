/*
 * Window shell for the reward-activity screen. When its resource finishes loading, and on every
 * later Show, it raises ActivityRewardShow so RewardActivity rebuilds its tabs and list. Hide
 * raises ActivityRewardHide. A numeric command is parsed as an activity id, and that activity is
 * handed to ActivityManager.
 */
using UnityEngine;

public class UIRewardActivity : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "UIRewardActivity";

    void Start()
    {
        name = Name;

        InitResource(Name, InstantiateComplete);
    }

    void InstantiateComplete(bool state)
    {
        // A failed resource load raises no event, so the window's content is never built.
        if (state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardShow);
        }
    }

    #region UIPanelBase

    public override void Show()
    {
        base.Show();

        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardShow);
    }

    public override void Hide()
    {
        base.Hide();

        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardHide);
    }

    public override bool IsShield()
    {
        return true;
    }

    public override void SetCommand(string command)
    {
        base.SetCommand(command);
        int activityId = 0;
        // Commands that are not numbers are handled only by the base class.
        if (int.TryParse(command, out activityId))
        {
            SingleInstance<ActivityManager>.instance.SkipToRewardActivity(SingleInstance<ActivityManager>.instance.GetActivity(activityId));
        }
    }

    #endregion
}
