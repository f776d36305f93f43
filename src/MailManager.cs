using ProtoNetWorkMessage;
using SingleInstance;
using System;
using System.Collections.Generic;

/// <summary>
/// Owns the mail list and whether any unopened mail exists, and notifies the UI after every change.
/// </summary>
public class MailManager : SingleInstance<MailManager>
{
    private List<MailItemData> m_data;

    private bool m_isExistNewMail;

    public List<MailItemData> data
    {
        get
        {
            return m_data;
        }
    }

    public int Count
    {
        get
        {
            return m_data.Count;
        }
    }

    public bool isExistNewMail
    {
        get
        {
            return m_isExistNewMail;
        }
    }

    public MailManager()
    {
        m_data = new List<MailItemData>();
    }

    public void Init(gs2c_all_mails mails)
    {
        m_data.Clear();
        for (int i = 0; i < mails.mails.Count; i++)
        {
            m_data.Add(new MailItemData(mails.mails[i]));
        }
        // Sorted newest first by send time.
        m_data.Sort(Comparison);
        CheckIsExistNewMail();
    }

    public void Add(gs2c_mail_info mail)
    {
        if (mail.mail != null)
        {
            // A new mail goes to the front as the newest, without re-sorting or a duplicate check.
            m_data.Insert(0, new MailItemData(mail.mail));
            CheckIsExistNewMail();
        }
    }

    public void SetOpenMail(long mailId)
    {
        for (int i = 0; i < m_data.Count; i++)
        {
            // Only the first match is updated. An unknown id changes nothing but still raises the
            // reminder events.
            if (m_data[i].mailId == mailId)
            {
                m_data[i].isOpen = true;
                break;
            }
        }
        CheckIsExistNewMail();
    }

    public void DeleteMail(long mailId)
    {
        for (int i = 0; i < m_data.Count; i++)
        {
            if (m_data[i].mailId == mailId)
            {
                // Destroy runs before removal so the timer stops and views that still hold the
                // entry see isDelete.
                m_data[i].Destroy();
                m_data.RemoveAt(i);
                break;
            }
        }
        CheckIsExistNewMail();
    }

    private void CheckIsExistNewMail()
    {
        m_isExistNewMail = false;
        for (int i = 0; i < m_data.Count; i++)
        {
            if (!m_data[i].isOpen)
            {
                m_isExistNewMail = true;
                break;
            }
        }
        // Both events fire on every recheck, even when the flag did not change.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MailReminder);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BottomReminds, BottomRemindType.Mail, m_isExistNewMail);
    }

    public void Reset()
    {
    }

    private static int Comparison(MailItemData mail0, MailItemData mail1)
    {
        // Arguments are reversed for descending order, so send_time 200 sorts before 100.
        return mail1.data.send_time.CompareTo(mail0.data.send_time);
    }
}
