/*
 * Panel shell for the daily activity UI. It loads its resource and announces show and hide through
 * UIEventManager.
 */
using System;
using SingleInstance;

public class UIDailyActivity : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIDailyActivity";

    private void Start()
    {
        base.name = "UIDailyActivity";
        base.InitResource("UIDailyActivity", new Action<bool>(InstantiateComplete));
    }

    private void InstantiateComplete(bool state)
    {
        // The show event is raised only when loading succeeds, and again on every later Show.
        if (state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityDailyShow);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityDailyShow);
    }

    public override void Hide()
    {
        base.Hide();
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityDailyHide);
    }

    public override bool IsShield()
    {
        return true;
    }

    public override void SetCommand(string command)
    {
        base.SetCommand(command);
        int num = 0;
        // A numeric command is treated as an activity id and passed to SkipToDailyActivity;
        // anything else is ignored.
        if (int.TryParse(command, out num))
        {
            SingleInstance<ActivityManager>.instance.SkipToDailyActivity(SingleInstance<ActivityManager>.instance.GetActivity(num));
        }
    }
}
