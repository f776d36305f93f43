using ProtoNetWorkMessage;
using SingleInstance;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Mail panel with a list of mails and a detail pane for the selected one.
/// </summary>
public class Mail : PanelBase
{
    [SerializeField]
    private UIPanel m_panel;

    [SerializeField]
    private UILabel m_mailNumber;

    [SerializeField]
    private UILabel m_mailLabel;

    [SerializeField]
    private UIButton m_button;

    [SerializeField]
    private UILabel m_buttonLabel;

    [SerializeField]
    private GameObject m_MailObject;

    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    private GameObject m_information;

    [SerializeField]
    private UILabel m_mailName;

    [SerializeField]
    private GameObject m_simpleMail;

    [SerializeField]
    private UILabel m_pureText;

    [SerializeField]
    private UILabel m_attachmentLable;

    [SerializeField]
    private GameObject m_attachment;

    [SerializeField]
    private UILabel m_attachmentText;

    [SerializeField]
    private GameObject m_receive;

    [SerializeField]
    private UILabel m_receiveText;

    [SerializeField]
    private GameObject m_delete;

    [SerializeField]
    private UILabel m_deleteText;

    [SerializeField]
    private List<Prop> m_list;

    [SerializeField]
    private List<MailItem> m_items;

    private MailItem m_item;

    /// <summary>
    /// Id of the mail to select again after the list is rebuilt. 0 means none.
    /// </summary>
    private long m_selectId;

    /// <summary>
    /// Set when a rebuild should restore the selection. The coroutine consumes it once the rows are
    /// filled.
    /// </summary>
    private bool m_reselect;

    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MailClick, new Action<MailItem>(MailOnClick));
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MailAdd, new Action(AddMail));
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MailOpen, new Action<long>(OpenMail));
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MailDelete, new Action<long>(DeleteMail));
    }

    private void Start()
    {
        m_mailLabel.text = SingleInstance<LanguageManager>.instance.GetValueById(80042);
        m_buttonLabel.text = SingleInstance<LanguageManager>.instance.GetValueById(80043);
        m_receiveText.text = SingleInstance<LanguageManager>.instance.GetValueById(80044);
        m_deleteText.text = SingleInstance<LanguageManager>.instance.GetValueById(80045);
        m_attachmentLable.text = SingleInstance<LanguageManager>.instance.GetValueById(80041);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MailClick, new Action<MailItem>(MailOnClick));
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MailAdd, new Action(AddMail));
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MailOpen, new Action<long>(OpenMail));
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MailDelete, new Action<long>(DeleteMail));
    }

    public override void Show()
    {
        m_panel.transform.localPosition = Vector3.zero;
        m_panel.clipOffset = Vector2.zero;
        SpringPanel component = m_panel.GetComponent<SpringPanel>();
        if (component != null)
        {
            component.target = Vector3.zero;
            component.enabled = true;
        }
        ShowMailPanel();
    }

    public void ShowMailPanel()
    {
        base.gameObject.SetActive(true);
        m_MailObject.SetActive(false);
        // StartCoroutine runs synchronously up to the first yield, so the row pool is already
        // resized when this returns, but the rows are not yet filled.
        StartCoroutine("CoroutineShowMailPanel");
    }

    private IEnumerator CoroutineShowMailPanel()
    {
        List<MailItemData> list = SingleInstance<MailManager>.instance.data;
        m_mailNumber.text = list.Count.ToString();
        bool isEnabled = false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].attachment.Count > 0)
            {
                isEnabled = true;
                break;
            }
        }
        // Receive-all is enabled when any mail has attachments, whether or not they were already
        // received.
        m_button.isEnabled = isEnabled;
        m_information.SetActive(false);
        Helpers.Constitute<MailItem>(ref m_items, list.Count, true);
        // Waits one frame before filling and one frame per row. The list object stays hidden until
        // every row is set.
        yield return 0;
        for (int i = 0; i < m_items.Count; i++)
        {
            if (i < list.Count)
            {
                m_items[i].Init(list[i]);
            }
            else
            {
                m_items[i].Reset();
            }
            yield return 0;
        }
        m_grid.repositionNow = true;
        m_MailObject.SetActive(true);
        // Reselection must wait until the rows are filled, because GetMailItem searches their
        // data.
        if (m_reselect)
        {
            m_reselect = false;
            m_item = GetMailItem(m_selectId);
            if (m_item != null)
            {
                MailOnClick(m_item);
            }
        }
    }

    public override void Hide()
    {
        if (m_item != null)
        {
            m_item.Normal();
            m_item = null;
        }
        m_reselect = false;
        base.gameObject.SetActive(false);
    }

    private void AddMail()
    {
        if (base.gameObject.activeInHierarchy)
        {
            // Remembers the selected mail so it can be selected again after the rebuild; 0 when
            // nothing is selected.
            long num = (m_item != null && !(m_item.data == null)) ? m_item.data.mailId : 0;
            m_selectId = num;
            m_reselect = true;
            ShowMailPanel();
        }
    }

    private void MailOnClick(MailItem item)
    {
        if (m_item != null)
        {
            m_item.Normal();
        }
        m_item = item;
        m_item.Disabled();
        // An unopened mail asks the server to open it (op_type 1), and its details appear when
        // MailOpen calls OpenMail. A mail that is already open shows its details at once.
        if (!m_item.data.isOpen)
        {
            c2gs_mail_op instance = new c2gs_mail_op();
            instance.op_type = 1;
            instance.mail_id = m_item.data.mailId;
            SingleInstance<MapServer>.instance.Send(instance, GameCode.cmd_c2gs_mail_op);
        }
        else
        {
            MailInformation();
        }
    }

    private void OpenMail(long mailId)
    {
        // Ignores open responses for mails other than the current selection.
        if (m_item != null && m_item.data != null && m_item.data.mailId == mailId)
        {
            m_item.OpenMail();
            MailInformation();
        }
    }

    private void MailInformation()
    {
        // Requires m_item and its data to be set.
        m_mailName.text = m_item.data.data.title;
        if (m_item.data.attachment.Count == 0)
        {
            m_simpleMail.SetActive(true);
            m_pureText.text = m_item.data.data.content;
            m_attachment.SetActive(false);
        }
        else
        {
            m_simpleMail.SetActive(false);
            m_attachment.SetActive(true);
            m_attachmentText.text = m_item.data.data.content;
            List<PropData> attachment = m_item.data.attachment;
            // The attachment slots are fixed. Attachments beyond m_list.Count are not shown, and
            // unused slots are reset.
            for (int i = 0; i < m_list.Count; i++)
            {
                if (i < attachment.Count)
                {
                    m_list[i].Set(attachment[i]);
                }
                else
                {
                    m_list[i].Reset();
                }
            }
        }
        // Receive is offered only while attachments are unclaimed; otherwise Delete is shown.
        if (m_item.data.attachment.Count > 0 && !m_item.data.isReceive)
        {
            m_receive.SetActive(true);
            m_delete.SetActive(false);
        }
        else
        {
            m_receive.SetActive(false);
            m_delete.SetActive(true);
        }
        m_information.SetActive(true);
    }

    private void DeleteMail(long mailId)
    {
        if (base.gameObject.activeInHierarchy)
        {
            // The incoming id is replaced by the current selection, which is kept unless that mail
            // is flagged deleted.
            mailId = ((m_item != null && m_item.data != null && !m_item.data.isDelete) ? m_item.data.mailId : 0);
            m_selectId = mailId;
            m_reselect = true;
            ShowMailPanel();
            if (m_items.Count > 0)
            {
                MailItem mailItem = m_items[m_items.Count - 1];
                // How far the last row's bottom reaches past 98% of the panel height. Example: row
                // y -500, collider height 100, panel height 400 gives 500 + 100 - 392 = 208. The
                // positions are read before the coroutine refills the rows.
                float num = mailItem.transform.localPosition.y * -1.0f + mailItem.collider.size.y - m_panel.height * 0.98f;
                SpringPanel component = m_panel.GetComponent<SpringPanel>();
                if (component != null && num > 0)
                {
                    float num2 = mailItem.transform.localPosition.y * -1.0f - m_panel.transform.localPosition.y;
                    // Moves to the overflow offset only when the panel offset is at or beyond the
                    // last row's depth. Example: row y -500 and panel y 600 gives -100.
                    if (num2 <= 0)
                    {
                        component.target = Vector3.up * num;
                        component.enabled = true;
                    }
                }
                else if (component != null)
                {
                    component.target = Vector3.zero;
                    component.enabled = true;
                }
            }
        }
    }

    public void ReceivesOnClick()
    {
        List<MailItemData> list = SingleInstance<MailManager>.instance.data;
        c2gs_get_mail_items instance = new c2gs_get_mail_items();
        // Walks the list back to front. It collects every mail with attachments, including those
        // already received.
        for (int num = list.Count - 1; num >= 0; num--)
        {
            if (list[num].attachment.Count > 0)
            {
                instance.mail_ids.Add(list[num].mailId);
            }
        }
        // Sends no request when no mail has attachments.
        if (instance.mail_ids.Count > 0)
        {
            SingleInstance<MapServer>.instance.Send(instance, GameCode.cmd_c2gs_get_mail_items);
        }
    }

    public void ReceiveOnClick()
    {
        if (m_item != null && m_item.data != null)
        {
            c2gs_get_mail_items instance = new c2gs_get_mail_items();
            instance.mail_ids.Add(m_item.data.mailId);
            SingleInstance<MapServer>.instance.Send(instance, GameCode.cmd_c2gs_get_mail_items);
        }
    }

    public void DeleteOnClick()
    {
        if (m_item != null && m_item.data != null)
        {
            c2gs_mail_op instance = new c2gs_mail_op();
            // op_type 2 requests deletion; opening uses 1.
            instance.op_type = 2;
            instance.mail_id = m_item.data.mailId;
            SingleInstance<MapServer>.instance.Send(instance, GameCode.cmd_c2gs_mail_op);
        }
    }

    private MailItem GetMailItem(long mailId)
    {
        // 0 stands for no selection and never matches.
        if (mailId != 0)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                if (m_items[i].data != null && m_items[i].data.mailId == mailId)
                {
                    return m_items[i];
                }
            }
        }
        return null;
    }
}
