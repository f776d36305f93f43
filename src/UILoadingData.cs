/// <summary>
/// Data type for the loading panel, adding no fields or behaviour.
/// </summary>
public class UILoadingData :UIDataInfoBase
{
	public UILoadingData(){}
}
