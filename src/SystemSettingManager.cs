/*
 * Keeps per-role sell and pickup settings as colon-joined boolean strings, in dictionaries keyed
 * by role ID and flattened into LocallySaveFile.sellstr and pickstr. Get* loads the saved text
 * into a dictionary, and Get*State copies the current role's flags out into LocallySaveFile.
 * Set*State joins those flags back into str_sells or str_pickup, and Set* stores that string under
 * the current role and rebuilds the saved text. The load must come before the write, since the
 * write rebuilds from the dictionary alone.
 */
using UnityEngine;
using System.Collections.Generic;

public class SystemSettingManager:SingleInstance.SingleInstance<SystemSettingManager>
{
    protected long m_curRoleId;
    public bool m_bWhiteSell=true;
    public bool m_bGreenSell=true;
    public bool m_bBlueSell=true;
    public bool m_bPurpleSell=true;
    public bool m_bGoldSell=true;
    /// <summary>
    /// Pending serialized sell flags for the current role. SetSellState fills it and SetSells
    /// consumes it.
    /// </summary>
    public string str_sells;
    public string str_pickup;
    /// <summary>
    /// Maps role ID to serialized flags. Entries for roles other than the current one are only
    /// carried through, so that the rebuilt save text keeps them.
    /// </summary>
    private Dictionary<long, string> dic_sells;
    private Dictionary<long, string> dic_pickup;

    public SystemSettingManager()
    {
        dic_sells = new Dictionary<long, string>();
        dic_pickup = new Dictionary<long, string>();
        str_pickup = string.Empty;
        str_sells = string.Empty;
    }

    /// <summary>
    /// Read fresh from GameGlobalData on every access, so it follows whichever role is current at
    /// call time.
    /// </summary>
    public long curRoleID
    {
        get
        {
            return SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID;
        }
    }

    /// <summary>
    /// Flattens every entry as id,value; with no escaping of separators. For roles 1001 and 1002
    /// the text is 1001,True:...;1002,False:...; and it replaces sellstr entirely.
    /// </summary>
    public void SetSells()
    {
        if (dic_sells.ContainsKey(curRoleID))
        {
            dic_sells[curRoleID] = str_sells;
        }
        else
        {
            dic_sells.Add(curRoleID, str_sells);
        }
        string data = string.Empty;
        foreach (KeyValuePair<long, string> kvp in dic_sells)
        {
            data += kvp.Key + "," + kvp.Value + ";";
        }
        SingleInstance.SingleInstance<LocallySaveFile>.instance.sellstr = data;
    }

    public void GetSells()
    {
        string data = SingleInstance.SingleInstance<LocallySaveFile>.instance.sellstr;
        string[] sellInfo = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(data);
        // Entries come from NormalDecode. Empty ones are skipped, and each other entry is split on
        // a comma into role ID and value. An entry without a comma, or with a non-numeric ID,
        // throws. A loaded ID replaces any value already held for it.
        for (int i = 0; i < sellInfo.Length; i++)
        {
            if (!string.IsNullOrEmpty(sellInfo[i]))
            {
                string[] strTemp = sellInfo[i].Split(',');
                if (dic_sells.ContainsKey(long.Parse(strTemp[0])))
                {
                    dic_sells[long.Parse(strTemp[0])] = strTemp[1];
                }
                else
                {
                    dic_sells.Add(long.Parse(strTemp[0]), strTemp[1]);
                }
            }
        }
    }

    public void GetSellDecoState()
    {
        // Walks every entry. Each entry before the current role's match resets all ten flags to
        // true, and the match stops the loop. With no match, every flag ends true; with an empty
        // dictionary, nothing changes. If the match lacks exactly ten parts, the flags keep
        // whatever they had, which is true only when a non-matching entry came first.
        foreach (KeyValuePair<long, string> temp in dic_sells)
        {
            if (temp.Key==SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID)
            {
                string[] getData = temp.Value.Split(':');
                // Parts 0 to 4 are the white, green, blue, purple and gold sell flags, and parts 5
                // to 9 are the deco flags in the same order, matching SetSellState. bool.Parse
                // accepts the True and False text that bool concatenation produces, and throws on
                // anything else.
                if (getData.Length==10)
                {
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell = bool.Parse(getData[0].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell = bool.Parse(getData[1].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell = bool.Parse(getData[2].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell = bool.Parse(getData[3].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell = bool.Parse(getData[4].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco = bool.Parse(getData[5].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco = bool.Parse(getData[6].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco = bool.Parse(getData[7].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco = bool.Parse(getData[8].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco = bool.Parse(getData[9].ToString());
                }
                break;
            }
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell=true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell=true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell=true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell=true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell=true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco = true;
        }
    }

    public void SetSellState()
    {
        // Ten flags joined by colons, for example
        // True:True:False:True:True:True:True:True:True:True. Changing the count or the order
        // breaks GetSellDecoState, which requires exactly ten parts.
        str_sells = SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteSell + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenSell + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueSell + ":"
                     + SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleSell + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldSell + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.bWhiteDeco + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.bGreenDeco + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.bBlueDeco + ":"
                     + SingleInstance.SingleInstance<LocallySaveFile>.instance.bPurpleDeco + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.bGoldDeco ;
    }

    /// <summary>
    /// Same flattening as SetSells, but for the pickup strings, and it writes pickstr.
    /// </summary>
    public void SetPicks()
    {
        if (dic_pickup.ContainsKey(curRoleID))
        {
            dic_pickup[curRoleID] = str_pickup;
        }
        else
        {
            dic_pickup.Add(curRoleID, str_pickup);
        }
        string data = string.Empty;
        foreach (KeyValuePair<long, string> kvp in dic_pickup)
        {
            data += kvp.Key + "," + kvp.Value + ";";
        }
        SingleInstance.SingleInstance<LocallySaveFile>.instance.pickstr = data;
    }

    public void GetPicks()
    {
        string data = SingleInstance.SingleInstance<LocallySaveFile>.instance.pickstr;
        string[] sellInfo = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(data);
        // Same parsing rules as GetSells: empty entries are skipped, a malformed entry throws, and
        // a later ID overwrites an earlier value.
        for (int i = 0; i < sellInfo.Length; i++)
        {
            if (!string.IsNullOrEmpty(sellInfo[i]))
            {
                string[] strTemp = sellInfo[i].Split(',');
                if (dic_pickup.ContainsKey(long.Parse(strTemp[0])))
                {
                    dic_pickup[long.Parse(strTemp[0])] = strTemp[1];
                }
                else
                {
                    dic_pickup.Add(long.Parse(strTemp[0]), strTemp[1]);
                }
            }
        }
    }

    public void GetPickState()
    {
        // Same walk as GetSellDecoState. Earlier non-matching entries reset all eight pickup flags
        // to true, and the match breaks the loop.
        foreach (KeyValuePair<long, string> temp in dic_pickup)
        {
            if (temp.Key == SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID)
            {
                string[] getData = temp.Value.Split(':');
                // Eight parts in SetPickState order: drug, prop, money, then white, green, blue
                // and gold equipment, then other.
                if (getData.Length == 8)
                {
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.DrugPickup = bool.Parse(getData[0].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.PropPickup = bool.Parse(getData[1].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.MoneyPickup = bool.Parse(getData[2].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.EquWhitePickup = bool.Parse(getData[3].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGreenPickup = bool.Parse(getData[4].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.EquBluePickup = bool.Parse(getData[5].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGoldPickup = bool.Parse(getData[6].ToString());
                    SingleInstance.SingleInstance<LocallySaveFile>.instance.OtherPickup = bool.Parse(getData[7].ToString());
                }
                break;
            }
            SingleInstance.SingleInstance<LocallySaveFile>.instance.DrugPickup = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.PropPickup = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.MoneyPickup = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.EquWhitePickup = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGreenPickup = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.EquBluePickup = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGoldPickup = true;
            SingleInstance.SingleInstance<LocallySaveFile>.instance.OtherPickup = true;
        }
    }

    public void SetPickState()
    {
        // Eight flags joined by colons. GetPickState reads them back by position and ignores a
        // string with any other count.
        str_pickup = SingleInstance.SingleInstance<LocallySaveFile>.instance.DrugPickup + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.PropPickup + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.MoneyPickup + ":"
                     + SingleInstance.SingleInstance<LocallySaveFile>.instance.EquWhitePickup + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGreenPickup + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.EquBluePickup + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.EquGoldPickup + ":" + SingleInstance.SingleInstance<LocallySaveFile>.instance.OtherPickup;
    }
}
