/*
 * Tracks how many of one item the player holds against a required count, both read from three
 * config fields. Completion is recomputed on every update rather than latched, so it can turn
 * false again.
 */
using UnityEngine;
using SingleInstance;
using System.Xml.Serialization;


public class TurnItemIn : TaskTarget
{
    int m_alreadyCompleteNumber = 0;
    int m_completeNumber;
    ItemDef m_item = null;

    public TurnItemIn(string[] s) :
        base(s)
    {
 
        m_alreadyCompleteNumber = 0;

        int itemId = 0;

        // Fields 1 and 2 hold the item id and the required count; with any other length the id
        // stays 0 when the ItemDef is looked up.
        if (s.Length == 3)
        {
            int.TryParse(s[1], out itemId);
            int.TryParse(s[2], out m_completeNumber);
        }
		
		m_item = ItemDefManager.instance.GetDataByID(itemId);
}
    public string trunItemInName
    {
        get
        {
            return m_item.m_name;
        }
    }

    public int trunItemInId {
    	get { return m_item.m_id; }
    } 

    public override void ProgressUpdate(int progress)
    {

            m_alreadyCompleteNumber = progress;

            m_isComplete = m_alreadyCompleteNumber >= m_completeNumber ? true : false;
    }

    public override void ProgressUpdate()
    {
        // Reads the current count through Helpers.GetPileNumber for this item's id and passes it
        // to the update above.
        ProgressUpdate(Helpers.GetPileNumber(m_item.m_id));
    }


    public override void ImplementTaskTarget(Task task)
    {
        
    }
    public override string Target()
    {
        return this.trunItemInName;
    }
    public override int Count()
    {
        return m_completeNumber;
    }
    public override int Number()
    {
        return m_alreadyCompleteNumber;
    }
}
