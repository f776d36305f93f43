/// <summary>
/// Internal decoration toggle colours, White zero up to Gold four.
/// </summary>
enum ToggleDecoTyoe
{
    WhiteDeco,    //0
    GreenDeco,    //1
    BlueDeco,    //2
    PurpleDeco,    //3
    GoldDeco,    //4
}
