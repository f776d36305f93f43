/*
 * Wraps the rename panel, loading the "UIChangeName" resource; it does nothing after loading.
 */
using ProtoNetWorkMessage;

public class UIChangeName : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIChangeName";

    private void Start()
    {
        name = Name;
        InitResource(Name, InitMeshFinish);
    }

    private void InitMeshFinish(bool state)
    {
    }
}
