/*
 * Holds the reward list and follow state for the WeChat follow panel. FWeChatData reads gift
 * definition 5 and parses its award string into PropData entries. FollowManager builds a fresh
 * FWeChatData on each SetWeChatState call, stores the state on it and raises WeChat_BtnState so
 * listeners can refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class FWeChatData
{
    private int m_id;
    private List<PropData> m_props;
    private GiftDef m_def;
    private FollowWeChatState_Type m_state;
    public FWeChatData()
    {
        m_props = new List<PropData>();
        m_def = SingleInstance.SingleInstance<GiftDefManager>.instance.GetDataByID(5);
        if( m_def != null )
        {
            m_id = m_def.m_id;
            string[] strProps = null;
            if (!string.IsNullOrEmpty(m_def.m_award))
            {
                // Entries are split on ';' and fields on ','. Only entries with exactly three
                // fields are kept, and the first two become the PropData arguments; the third is
                // not read. int.Parse throws on a non-numeric field.
                strProps = m_def.m_award.Split(';');
                foreach(string prop in strProps)
                {
                    string[] atts = prop.Split(',');
                    if(atts.Length == 3)
                    {
                        PropData data = new PropData(int.Parse(atts[0]),int.Parse(atts[1]),false);
                        m_props.Add(data);
                    }
                }
            }
        }
    }
    public List<PropData> props
    {
        get { return m_props; }
    }

    public virtual FollowWeChatState_Type WeChatState
    {
        get { return m_state; }
        set { m_state = value; }
    }
}

public class FollowManager : SingleInstance.SingleInstance<FollowManager>
{
    private FWeChatData m_weChatData;
    public FollowManager()
    {
    }

    public FWeChatData WeChatData
    {
        get { return m_weChatData; }
    }

    public void SetWeChatState(int state)
    {
        // Each call replaces the earlier data object, so any state set before is dropped and the
        // gift definition is read again.
        m_weChatData = new FWeChatData();
        if( m_weChatData != null )
        {
            m_weChatData.WeChatState = (FollowWeChatState_Type)state;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WeChat_BtnState);
        }
    }
}
