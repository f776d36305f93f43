public enum QuickIndex_Type
{
    /// <summary>
    /// These slots start at 5, so QuickIndex2 is 6.
    /// </summary>
    QuickIndex1 = 5,//自动血
    QuickIndex2 ,//自动魔
}
