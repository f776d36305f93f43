/*
 * Panel wrapper that loads its resource by name and raises Show after a successful load, on Show
 * and on SetCommand, and raises Hide on Hide.
 */
using SoyEngine.Proto51;
using UnityEngine;
using SoyEngine.Proto59;
using SoyEngine;

public class UITask : UIPanelBase<UIPanelControl, UIDataInfoBase>
{

    private const string Name = "UITask";


    /// <summary>
    /// Static, so the chosen type is shared across instances and outlives the panel; SetCommand
    /// writes it before raising Show.
    /// </summary>
    public static CommonEnum.Task_Second_Type m_type = CommonEnum.Task_Second_Type.NoramlMain;


    private void Start()
    {
        name = Name;
        InitResource(Name, Complete);
    }
    private void Complete(bool state)
    {



        if (state)
        {
            SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent(TaskBroadcast.Show);
        }

    }

    public override void Show()
    {

        gameObject.SetActive(true);
        base.Show();
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent(TaskBroadcast.Show);
    }

    public override void Hide()
    {
        base.Hide();
       SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent(TaskBroadcast.Hide);
    }

    public override bool IsShield()
    {
        return true;
    }

    public override void SetCommand(string command)
    {
        base.SetCommand(command);
        // The command must be an integer string, or int.Parse throws after the base call has
        // already run; "2" becomes the enum value 2.
        m_type = (CommonEnum.Task_Second_Type)int.Parse(command);
        
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent(TaskBroadcast.Show);
    }
}
