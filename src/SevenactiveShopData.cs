/// <summary>
/// Holds one limited shop entry for a day: its definition, the prop parsed from the definition's
/// item string, the stock left (which other code can change), and the end time taken from the
/// definition.
/// </summary>
public class SevenactiveShopData
{
    #region member variable
    private Sevenactive_shopDef m_def;
    private PropData m_prop;
    /// <summary>
    /// Stays at 3 only when def is null. Otherwise the constructor copies the definition's buy
    /// count.
    /// </summary>
    private int m_surplus = 3;
    #endregion

    #region public function
    public SevenactiveShopData(Sevenactive_shopDef def)
    {
        m_def = def;

        if (m_def != null)
        {
            m_surplus = m_def.m_buyCount;

            // Only an item string with exactly three comma fields produces a prop. Otherwise prop
            // stays null.
            string[] strings = m_def.m_itemId.Split(',');

            if (strings.Length == 3)
            {
                m_prop = new PropData(int.Parse(strings[0]), int.Parse(strings[1]), false);
            }
        }
    }
    #endregion

    #region get and set
    public Sevenactive_shopDef def
    {
        get
        {
            return m_def;
        }
    }

    public PropData prop
    {
        get
        {
            return m_prop;
        }
    }

    public int surplus
    {
        get
        {
            return m_surplus;
        }
        set
        {
            m_surplus = value;
        }
    }

    /// <summary>
    /// Read directly from the definition each time, so it needs a non-null def.
    /// </summary>
    public long endTime
    {
        get
        {
            return m_def.m_buyTime;
        }
    }
    #endregion
}
