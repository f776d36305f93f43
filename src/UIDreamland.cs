/*
 * Loads the Dreamland UI and raises DreamlandShow when the panel is shown, when loading succeeds,
 * or when it gets a numeric command; the static dreamlandId carries a requested map id to
 * DreamlandPanel, which clears it after use.
 */
using SingleInstance;

public class UIDreamland : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIDreamland";
    public static int dreamlandId;

    private void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.DreamlandShow);
    }

    private void InstantiateComplete(bool state)
    {
        if (state == true)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.DreamlandShow);
        }
    }

    public override bool IsShield()
    {
        return true;
    }

    public override void SetCommand(string command)
    {
        base.SetCommand(command);

        // When the parse fails, TryParse sets dreamlandId to 0 and no event is raised.
        if (int.TryParse(command, out dreamlandId))
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.DreamlandShow);
        }
    }
}
