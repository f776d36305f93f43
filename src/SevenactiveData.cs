/*
 * Holds one seven-day task: its definition, its numeric conditions parsed from the definition
 * strings, the reward props, the current progress, and the claim state. des builds the condition
 * text from the localized template using the type-specific arguments, progress and count. count
 * gives the target that progress is measured against, and the reward rows display both.
 */
using System.Collections.Generic;

public class SevenactiveData
{
    #region member variable
    private SevenactiveDef m_def;
    private List<PropData> m_props;
    private int m_condition1;
    private int m_condition2;
    private int m_progress;
    private int m_index;
    private ActivityPrizeState_Type m_prizeState = ActivityPrizeState_Type.Not;
    #endregion

    #region public function
    public SevenactiveData(SevenactiveDef def, int index)
    {
        m_def = def;
        m_index = index;

        // The two weapon types store one condition per career in a comma list. Any other type
        // parses condition1 as a single number.
        switch (m_def.m_type)
        {
            case Sevenactive_type.SevenactiveWeaponsUpLevel:
            case Sevenactive_type.SevenactiveWeaponsColor:
                {
                    string[] strings = m_def.m_condition1.Split(',');

                    // Careers 1 to 3 pick list positions 0 to 2. Any other career leaves
                    // m_condition1 at 0.
                    switch(Helpers.playerData.m_info.m_career)
                    {
                        case 1:
                            m_condition1 = int.Parse(strings[0]);
                            break;

                        case 2:
                            m_condition1 = int.Parse(strings[1]);
                            break;

                        case 3:
                            m_condition1 = int.Parse(strings[2]);
                            break;
                    }
                }
                break;

            default:
                {
                    // A failed parse leaves the condition at 0. That also makes count 0 for types
                    // that use it.
                    int.TryParse(m_def.m_condition1, out m_condition1);
                }
                break;
        }

        int.TryParse(m_def.m_condition2, out m_condition2);

        m_props = new List<PropData>();

        // Rewards use the same "a,b,c;…" layout as the box data. Entries without exactly three
        // fields are skipped, but props is never null here.
        if (m_def != null && !string.IsNullOrEmpty(m_def.m_reward))
        {
            string[] rst = m_def.m_reward.Split(';');

            foreach(string rs in rst)
            {
                string[] rst2 = rs.Split(',');

                if(rst2.Length == 3)
                {
                    PropData prds = new PropData(int.Parse(rst2[0]), int.Parse(rst2[1]), false);
                    m_props.Add(prds);
                }
            }
        }
    }
    #endregion

    #region get and set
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

    public SevenactiveDef def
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

    public int condition1
    {
        get
        {
            return m_condition1;
        }
    }

    public int condition2
    {
        get
        {
            return m_condition2;
        }
    }

    public string des
    {
        get
        {
            // The literal two-character text "/n" in the localized template becomes a real newline
            // before formatting.
            string des = Helpers.Language(m_def.m_conditionDes).Replace("/n", "\n");

            switch (m_def.m_type)
            {
                case Sevenactive_type.SevenactiveWeaponsUpLevel:
                    {
                        string[] condition1 = m_def.m_condition1.Split(',');
                        ItemDef item = SingleInstance<ItemDefManager>.instance.GetDataByID(m_condition1);

                        des = string.Format(des, SingleInstance<Helpers>.instance.GetStringByQuality(item.m_name, item.m_quality), progress, count);
                    }
                    break;

                case Sevenactive_type.SevenactiveWeaponsColor:
                    {
                        string[] condition1 = m_def.m_condition1.Split(',');
                        WingDef wing = SingleInstance<WingDefManager>.instance.GetDataByID(m_condition1);

                        des = string.Format(des, SingleInstance<Helpers>.instance.GetStringByQuality(Helpers.Language(wing.m_name), wing.m_quality), progress, count);
                    }
                    break;

                // These two types pass both raw condition strings before progress and count. Other
                // plain types pass only condition1.
                case Sevenactive_type.SevenactiveFuwenType:
                case Sevenactive_type.SevenactiveWearability:
                    {
                        des = string.Format(des, m_def.m_condition1, m_def.m_condition2, progress, count);
                    }
                    break;

                default:
                    {
                        des = string.Format(des, m_def.m_condition1, progress, count);
                    }
                    break;
            }

            return des;
        }
    }

    public int progress
    {
        get
        {
            return m_progress;
        }
        set
        {
            m_progress = value;
        }
    }

    /// <summary>
    /// For example, a default-type task with condition1 "10" has count 10. A rune-type task uses
    /// condition2, and the weapon types always need 1.
    /// </summary>
    public int count
    {
        get
        {
            switch (m_def.m_type)
            {
                case Sevenactive_type.SevenactiveWeaponsUpLevel:
                case Sevenactive_type.SevenactiveWeaponsColor:
                    return 1;

                case Sevenactive_type.SevenactiveFuwenType:
                    return m_condition2;

                default:
                    return m_condition1;
            }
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
