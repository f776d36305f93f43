namespace CommonEnum
{
    /// <summary>
    /// Row ids of GlobalVariableDef; the table has the one row 1 that every other caller reads.
    /// </summary>
    public enum GLOBALVARIABLE
    {
        LOADING = 1,
    }
}
