using ProtoNetWorkMessage;
using SingleInstance;
using System.Collections.Generic;

/// <summary>
/// Client state of one mail wrapping the server mail_info. The read, received and deleted flags are
/// kept locally.
/// </summary>
public class MailItemData
{
    private bool m_isOpen;

    private bool m_isReceive;

    private mail_info m_data;

    private List<PropData> m_attachment = new List<PropData>();

    private Timer m_timer;

    private bool m_isDelete;

    public long mailId
    {
        get
        {
            // 0 when there is no server data, which Mail treats as no selection.
            return (m_data == null) ? 0 : m_data.id;
        }
    }

    public bool isOpen
    {
        get
        {
            return m_isOpen;
        }
        set
        {
            m_isOpen = value;
        }
    }

    public bool isReceive
    {
        get
        {
            return m_isReceive;
        }
        set
        {
            m_isReceive = value;
        }
    }

    public mail_info data
    {
        get
        {
            return m_data;
        }
    }

    public List<PropData> attachment
    {
        get
        {
            return m_attachment;
        }
    }

    public Timer timer
    {
        get
        {
            return m_timer;
        }
    }

    public bool isDelete
    {
        get
        {
            return m_isDelete;
        }
    }

    public MailItemData(mail_info data)
    {
        m_data = data;
        if (m_data != null)
        {
            m_attachment.Clear();
            // Only read_state 1 counts as opened.
            m_isOpen = m_data.read_state == 1;
            for (int i = 0; i < m_data.items.Count; i++)
            {
                // Attachments are copied once here, so later changes to the server item list are
                // not reflected.
                m_attachment.Add(new PropData(m_data.items[i].item_data_id, m_data.items[i].num, false));
            }
        }
    }

    /// <summary>
    /// Requests deletion (op_type 2) of this mail and requires m_data to be set.
    /// </summary>
    private void Device()
    {
        c2gs_mail_op instance = new c2gs_mail_op();
        instance.op_type = 2;
        instance.mail_id = m_data.id;
        SingleInstance<MapServer>.instance.Send(instance, GameCode.cmd_c2gs_mail_op);
    }

    public void Destroy()
    {
        if (m_timer != null)
        {
            m_timer.Destroy();
        }
        // Views holding this instance check isDelete before selecting it again.
        m_isDelete = true;
    }
}
