/*
 * Hosts the endless purgatory panel. It loads its resource on Start and raises PurgatoryInit when
 * loading succeeds and again on each Show.
 */
using UnityEngine;
using SingleInstance;

public class UIEndlessPurgatory : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    #region PROPERTY

    private const string Name = "UIEndlessPurgatory";

    #endregion

    #region SYSTEM_FUNCTION

    void Start()
    {
        this.name = Name;
        InitResource(Name, InstantiateComplete);
    }

    void InstantiateComplete(bool state)
    {
        if(state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryInit);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryInit);
    }

    public override bool IsShield()
    {
        return true;
    }

	/// <summary>
	/// A numeric command selects the purgatory type and opens this panel, e.g. "2" becomes
	/// (Purgatory_Type)2; a non-numeric command gets only the base handling.
	/// </summary>
	public override void SetCommand (string command)
	{
		base.SetCommand (command);
		int r = 0;
		if (int.TryParse (command, out r)) {
            SingleInstance<EndlessPurgatoryManager>.instance.purgatoryType = (Purgatory_Type)r;
            SingleInstance<UIManager>.instance.OpenUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
		}
	}

	#endregion
}
