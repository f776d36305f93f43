public enum SettingTogType
{
    /// <summary>
    /// The values skip 3, so Low is 1, Mid is 2 and High is 4; Open is 5 and Close is 6.
    /// </summary>
    Low = 1,	//低
    Mid = 2,	//中
    High = 4,	//高
    Open = 5,	//开启关闭
    Close = 6	//开启关闭
}
