public enum PanelShowStyle
{
    /// <summary>
    /// The values are implicit, so Nomal is 0 and RightToSlide is 5.
    /// </summary>
    Nomal,		
	CenterScaleBigNomal,
	UpToSlide,   //向上推动下面的panel
    DownToSlide,//向下推动
	LeftToSlide,//向左推动
	RightToSlide,//向右推动
}
