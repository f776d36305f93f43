public enum ShowHUDType
{
    /// <summary>
    /// These values from 0 to 5 are fixed explicitly.
    /// </summary>
    CENTER = 0,     // 中间
    TOPLEFT = 1,    // 左上
    TOPRIGHT = 2,   // 右上
    BOTTOMLEFT = 3, // 左下
    BOTTOMRIGHT = 4,// 右下
    TALK = 5        // 对话中使用
}
