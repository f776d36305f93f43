/// <summary>
/// NONE is 0, so a panel that was never given a depth type gets no fixed depth.
/// </summary>
public enum UIDepthType
{
    /// <summary>
    /// 不指定深度
    /// </summary>
	NONE = 0,					
    /// <summary>
    /// 静态深度--向前
    /// </summary>
    STATIC_FORWARD_TYPE = 1,
    /// <summary>
    /// 动态深度
    /// </summary>
	AUTO_TYPE = 2,	
    /// <summary>
    /// 静态深度--向后
    /// </summary>
    STATIC_BACK_TYPE = 3,
}
