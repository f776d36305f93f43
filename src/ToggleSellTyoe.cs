/// <summary>
/// Internal sell toggle colours, numbered White zero to Gold four.
/// </summary>
enum ToggleSellTyoe
{
    White,    //0
    Green,    //1
    Blue,    //2
    Purple,    //3
    Gold,    //4
}
