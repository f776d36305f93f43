/*
 * Edits the guild announcement. Enabling clears the label, the input and m_outStr. Change and
 * Submit both cap the label text and store it in m_outStr, but only Submit sends it to the server.
 */
using UnityEngine;
using ProtoNetWorkMessage;

public class UIGuildInfo : MonoBehaviour
{
    [SerializeField]
    private UIInput m_input;
    [SerializeField]
    private UILabel m_label;

    /// <summary>
    /// The cap counts string characters, as measured by string.Length.
    /// </summary>
    public const int MAX_GUILD_INFO_LENGTH = 30;

    [HideInInspector]
    public string m_outStr = string.Empty;

    private void OnEnable()
    {
        m_label.text = string.Empty;
        m_input.value = string.Empty;
        m_outStr = string.Empty;
    }

    /// <summary>
    /// 提交
    /// </summary>
    public void Submit()
    {
        string str = m_label.text;
        // For example, 35 characters are cut to the first 30, and both label and input are
        // overwritten so the screen matches what is stored.
        if (str.Length > MAX_GUILD_INFO_LENGTH)
        {
            str = str.Remove(MAX_GUILD_INFO_LENGTH);
            m_label.text = str;
            m_input.value = str;
        }
        m_outStr = str;

        c2gs_announcement_league msg = new c2gs_announcement_league();
        msg.announcement = m_outStr;
        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_announcement_league); 
    }

    /// <summary>
    /// 修改
    /// </summary>
    public void Change()
    {
        string str = m_label.text;
        if (str.Length > MAX_GUILD_INFO_LENGTH)
        {
            str = str.Remove(MAX_GUILD_INFO_LENGTH);
            m_label.text = str;
            m_input.value = str;
        }
        m_outStr = str;
    }
}
