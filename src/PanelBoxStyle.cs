/// <summary>
/// Panel box styles: NONE zero, NormalBox one, BlackBox two.
/// </summary>
public enum PanelBoxStyle
{
	NONE = 0,
	NormalBox = 1,
	BlackBox
}
