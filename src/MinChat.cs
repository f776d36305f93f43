using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;

/// <summary>
/// Main screen chat: the latest lines of every channel (SMSManager raises Social_Chat_MinChat for
/// each message) and an input that sends to SMSManager's send channel. Clicking the lines opens the
/// full chat panel.
/// </summary>
public class MinChat : MonoBehaviour
{
    [SerializeField]
    private UILabel m_text;
    [SerializeField]
    private UIInput m_input;
    [SerializeField]
    private int m_lineCount = 3;

    private List<string> m_lines = new List<string>();

    /// <summary>
    /// Mask for banned words, as in the private chat: a key is replaced by as many asterisks as it
    /// has characters, at most this many.
    /// </summary>
    private const string STR = "********************************";

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<SMSData>(UIEventEnum.Social_Chat_MinChat, AddSMS);
    }

    private void Start()
    {
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.Bottom);
        if (m_text != null)
        {
            UIEventListener.Get(m_text.gameObject).onClick = OpenChat;
        }
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<SMSData>(UIEventEnum.Social_Chat_MinChat, AddSMS);
    }

    /// <summary>
    /// Voice messages carry a clip reference instead of text and are not shown here.
    /// </summary>
    private void AddSMS(SMSData data)
    {
        if (data == null || data.voice)
        {
            return;
        }
        m_lines.Add(string.IsNullOrEmpty(data.name) ? data.text : string.Format("{0}: {1}", data.name, data.text));
        while (m_lines.Count > m_lineCount)
        {
            m_lines.RemoveAt(0);
        }
        if (m_text != null)
        {
            m_text.text = string.Join("\n", m_lines.ToArray());
        }
    }

    private void OpenChat(GameObject go)
    {
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISocialSystem>(PanelShowStyle.Nomal).WillShow(SocialSystem_Type.Chat);
    }

    public void SendOnClick()
    {
        if (m_input.value.Length == 0)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_ChatContentIsNull));
            return;
        }

        c2gs_chat msg = new c2gs_chat();
        msg.channel_id = (int)SingleInstance.SingleInstance<SMSManager>.instance.sendChannel;
        msg.voice = 0;
        msg.msg = ChatOptimization(m_input.value);
        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_chat);
        m_input.value = string.Empty;
    }

    private string ChatOptimization(string value)
    {
        foreach (KeywordDef keywordDef in SingleInstance.SingleInstance<KeywordDefManager>.instance.data.Values)
        {
            value = value.Replace(keywordDef.m_key, STR.Substring(0, Mathf.Min(STR.Length, keywordDef.m_key.Length)));
        }
        return value;
    }
}
