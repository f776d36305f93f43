/*
 * Holds the cost and requirement figures for an offer task screen: two fixed required item IDs,
 * two spend amounts read from a global setting, and a star value and remaining-task count that
 * callers set. The icon properties look up each required item's definition, and the owned-value
 * properties read the player's current holdings: a bag pile count for the first item and the
 * player's m_gold for the second.
 */
using SingleInstance;

public class OfferData
{
    private int m_tipsStar;

    private int m_needItemID1;
    private int m_needItemID2;

    private int m_spend1;
    private int m_spend2;

    private int m_surplusTaskNumber;

    public OfferData()
    {
        m_tipsStar = 0;
        m_needItemID1 = 40000022;
        m_needItemID2 = 80000010;

        // m_offer_spend must hold exactly two semicolon-separated integers. For example, "5;20"
        // gives m_spend1 = 5 and m_spend2 = 20. Any other number of parts leaves both at 0, and a
        // part that fails to parse also ends up 0.
        string[] cost = Helpers.globalVariable.m_offer_spend.Split(new char[]{';'});
        if (cost.Length == 2)
        {
            int.TryParse(cost[0], out m_spend1);
            int.TryParse(cost[1], out m_spend2);
        }
    }

    public int tipsStar
    {
        get { return m_tipsStar; }
        set { m_tipsStar = value; }
    }

    public int spend1
    {
        get { return m_spend1; }
    }

    public int spend2
    {
        get { return m_spend2; }
    }

    public int needItemId1
    {
        get { return m_needItemID1; }
    }

    public int needItemId2
    {
        get { return m_needItemID2; }
    }

    public string needItemIcon1
    {
        get 
        {
            ItemDef def = SingleInstance<ItemDefManager>.instance.GetDataByID(m_needItemID1);
            // The sprite name is fixed, and the definition lookup only chooses between that name
            // and an empty string when the item ID is unknown.
            return def == null ? string.Empty : "Goods_40000022";
        }
    }

    public string needItemIcon2
    {
        get {
            ItemDef def = SingleInstance<ItemDefManager>.instance.GetDataByID(m_needItemID2);
            return def == null ? string.Empty : "1icon_yuanbao"; 
        }
    }

    public int ownItemValue1
    {
        get {  return Helpers.GetPileNumber(m_needItemID1);  }
    }

    public int ownItemValue2
    {
        get { return Helpers.playerData.m_gold; }
    }

    public int surplusTaskNumber
    {
        get { return m_surplusTaskNumber; }
        set { m_surplusTaskNumber = value; }
    }
}
