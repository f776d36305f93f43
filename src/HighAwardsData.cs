/*
 * Holds one high-awards entry. The parameterless constructor reads only the activity's reward id
 * list. The id constructor builds the prize item list from the prize definition: common items
 * first, then items for the player's career. State starts as Cant and, like the claim day, is
 * changed only through the setters.
 */
using System;
using System.Collections.Generic;
using SingleInstance;

public class HighAwardsData
{
    /// <summary>
    /// Fills only m_ids, from the high-awards activity's reward string; e.g. "11;12;13" gives [11,
    /// 12, 13]. An empty string leaves the list empty, and a non-numeric entry makes int.Parse
    /// throw. m_ids is already a new list from its field initializer when this body runs.
    /// </summary>
    public HighAwardsData()
    {
        ActivityDef def = SingleInstance<ActivityDefManager>.instance.GetDataByID((int)Activity_ID.HighAwards);
        string[] alterStr = null;
        m_ids.Clear();
        if (!string.IsNullOrEmpty(def.m_reward))
        {
            alterStr = def.m_reward.Split(';');
            for (int i = 0; i < alterStr.Length; i++)
            {
                m_ids.Add(int.Parse(alterStr[i]));
            }
        }
    }

	private int m_id;
	private HighAwardState_Type m_state;
	private int m_getDay;
	private List<PropData> m_props;
    private List<int> m_ids = new List<int>();

    /// <summary>
    /// Builds the prize list for one prize id; m_ids stays empty on this path. A missing prize
    /// definition leaves props empty and the state at Cant.
    /// </summary>
    public HighAwardsData(int id)
    {
        m_id = id;
        m_state = HighAwardState_Type.Cant;
        m_props = new List<PropData>();
        ActivityPrizeDef activity = SingleInstance<ActivityPrizeDefManager>.instance.GetDataByID(id);
        if (activity != null)
        {   //通用物品
            string[] alterStr = null;
            if (!string.IsNullOrEmpty(activity.m_awardItems))
            {
                alterStr = activity.m_awardItems.Split(';');
                // Each ';' entry must have exactly three ','-separated parts. Only the first two
                // are parsed and passed to PropData, with false as the third argument. For
                // "5001,2,1;bad", one item is added and the second entry is skipped.
                foreach (string s in alterStr)
                {
                    string[] child = s.Split(',');

                    if (child.Length == 3)
                    {
                        PropData propData = new PropData(
                            int.Parse(child[0]),
                            int.Parse(child[1]),
                            false
                            );
                        m_props.Add(propData);
                    }
                }
            }
            //职业物品
			switch((CommonEnum.Career_Type)Helpers.playerData.m_info.m_career)
			{
				// Career-specific items are appended after the common ones, using the same
				// three-part rule. Only the player's own career list is read, and any other career
				// value adds nothing.
				case CommonEnum.Career_Type.Warrior:
					//战士
					if(!string.IsNullOrEmpty(activity.m_zhanShiAwardItems)){
						alterStr = activity.m_zhanShiAwardItems.Split(';');
						foreach (string s in alterStr)
						{
                            string[] child = s.Split(',');
                            if (child.Length == 3)
                            {
                                PropData propData = new PropData(
                                    int.Parse(child[0]),
                                    int.Parse(child[1]),
                                    false
                                    );
                                m_props.Add(propData);
                            }
						}
					}
					break;
				case CommonEnum.Career_Type.Master:
					//法师
					if(!string.IsNullOrEmpty(activity.m_faShiAwardItems)){
						alterStr = activity.m_faShiAwardItems.Split(';');
						foreach (string s in alterStr)
						{
                            string[] child = s.Split(',');
                            if (child.Length == 3)
                            {
                                PropData propData = new PropData(
                                    int.Parse(child[0]),
                                    int.Parse(child[1]),
                                    false
                                    );
                                m_props.Add(propData);
                            }
						}
					}
					break;
				case CommonEnum.Career_Type.Taoist:
					//道士
					if(!string.IsNullOrEmpty(activity.m_daoShiAwardItems)){
						alterStr = activity.m_daoShiAwardItems.Split(';');
						foreach (string s in alterStr)
						{
                            string[] child = s.Split(',');
                            if (child.Length == 3)
                            {
                                PropData propData = new PropData(
                                    int.Parse(child[0]),
                                    int.Parse(child[1]),
                                    false
                                    );
                                m_props.Add(propData);
                            }
						}
					}
					break;
			}
        }
    }

	public List<PropData> props
	{
		get { return m_props; }
	}

	public virtual HighAwardState_Type prizeState
	{
		get { return m_state; }
        set { m_state = value; }
	}

    /// <summary>
    /// Filled only by the parameterless constructor.
    /// </summary>
    public List<int> ids
    {
        get
        {
            return m_ids;
        }
    }

	public int id
	{
		get { return m_id; }
	}

	/// <summary>
	/// Neither constructor sets this, so it reads 0 until assigned.
	/// </summary>
	public int getDay
	{
		get { return m_getDay; }
        set { m_getDay = value; }
	}
}
