/*
 * Holds one active-value reward box: its definition, its position index, its claim state, and the
 * reward props parsed from the definition's award string. The panel reads prizeState to decide
 * whether the reward effect is shown.
 */
using System.Collections.Generic;

public class SevenactiveBoxData
{
    #region member variable
    private Sevenactive_allDef m_def;
    private List<PropData> m_props;
    private int m_index;
    /// <summary>
    /// Starts as Not until something outside sets the state.
    /// </summary>
    private ActivityPrizeState_Type m_prizeState = ActivityPrizeState_Type.Not;
    #endregion

    #region public function
    public SevenactiveBoxData(Sevenactive_allDef def, int index)
    {
        m_def = def;
        m_index = index;

        if(m_def != null)
        {
            m_props = new List<PropData>();

            // Entries are separated by ';' and fields by ','. Only entries with exactly three
            // fields become props, built from the first two. For example, "101,5,0;bad;102,1,0"
            // yields two props. With a null def, props stays null.
            string[] fst = m_def.m_awardItems.Split(';');
            foreach (string fs in fst)
            {
                string[] snd = fs.Split(',');

                if (snd.Length == 3)
                {
                    PropData psp = new PropData(int.Parse(snd[0]), int.Parse(snd[1]), false);
                    m_props.Add(psp);
                }
            }
        }
    }
    #endregion

    #region get and set
    public Sevenactive_allDef def
    {
        get
        {
            return m_def;
        }
    }

    public List<PropData> props
    {
        get
        {
            return m_props;
        }
    }

    public ActivityPrizeState_Type prizeState
    {
        get
        {
            return m_prizeState;
        }
        set
        {
            m_prizeState = value;
        }
    }

    public int index
    {
        get
        {
            return m_index;
        }
    }
    #endregion
}
