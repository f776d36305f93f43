/// <summary>
/// "Where to get it" panel for one item: callers set m_itemId, then open the panel. It loads the
/// UIGetPath resource, whose GetPathControl lists the item's GetpathDef rows.
/// </summary>
public class UIGetPath : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIGetPath";

    /// <summary>
    /// Item whose ways of getting are shown; read each time the list is shown.
    /// </summary>
    public static int m_itemId;

    private void Start()
    {
        name = Name;
        InitResource(Name, InitMeshFinish);
    }

    private void InitMeshFinish(bool state)
    {
    }
}
