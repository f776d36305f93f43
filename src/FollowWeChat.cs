/*
 * Drives the WeChat follow screen. It subscribes to WeChat_Init in Awake and unsubscribes in
 * OnDestroy. On each event, InitPanel rebuilds the reward data, fills the labels from language
 * strings and matches the Prop slots to the reward count before re-laying out the grid. The copy
 * button puts the first QQWeChatID entry on the system clipboard and raises a message event.
 */
using UnityEngine;
using System.Collections.Generic;
using ClipboardManagerNet;

public class FollowWeChat : MonoBehaviour {
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<Prop> m_prop;
    [SerializeField]
    private UILabel m_content;
    [SerializeField]
    private UILabel m_content1;
    [SerializeField]
    private UISprite m_title;
    private FWeChatData m_data;

    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.WeChat_Init,InitPanel);
    }
    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.WeChat_Init, InitPanel);
    }

    private void InitPanel()
    {
        m_data = new FWeChatData();
        string wechatStr = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(901600);
        string wechatTitle = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(901601);
        // The language text stores line breaks as the literal characters "/n", which are turned
        // into real newlines here.
        m_content.text = wechatStr.Replace("/n","\n");
        m_content1.text = wechatTitle;
        if ( m_data != null )
        {
            Helpers.Constitute<Prop>(ref m_prop, m_data.props.Count, false);
            // Any slot whose index is past the reward count is Reset, so leftover slots show
            // nothing instead of stale rewards.
            for( int i = 0; i < m_prop.Count; i ++ )
            {
                if( i < m_data.props.Count )
                {
                    m_prop[i].Set(m_data.props[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }
            m_grid.Reposition();
        }
    }

    //退出
    public void ExitOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIFollowWeChat>(PanelShowStyle.Nomal);
    }

    //关注微信
    public void CopyBtnOnClick()
    {
        CopyWechatText();
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(901701));
    }

    //复制
    private void CopyWechatText()
    {
        // Only the first ID in the list is copied.
        string wechatID = SingleInstance.SingleInstance<Helpers>.instance.QQWeChatID[0];
        ClipboardManager.CopyToClipboard(wechatID);//将指定字符串复制到系统剪贴板
    }
}
