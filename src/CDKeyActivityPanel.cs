/*
 * Shows a code-redemption activity and sends a typed code to the map server. Init fills the labels
 * and picks the input hint by activity type, and ButtonOnClick checks the length, sends the
 * request and always clears the input.
 */
using SingleInstance;
using UnityEngine;

public class CDKeyActivityPanel : ActivityPanelBase
{
    [SerializeField]
    private UILabel m_details;

    [SerializeField]
    private UIInput m_input;

    [SerializeField]
    private UILabel m_inputText;

    [SerializeField]
    private UILabel m_exchange;

    private RewardActivityDataBase m_data;

    public override int activityId
    {
        get
        {
            // Zero means no data is bound, which is the case before Init or when Init got data
            // that is not CDKeyActivityData.
            return m_data != null ? m_data.id : 0;
        }
    }

    protected override void Start()
    {
        base.Start();
        m_inputText.supportEncoding = true;
        m_exchange.text = Helpers.Language(400029);
    }

    public override void Init(ActivityDataBase data)
    {
        base.Init(data);
        m_data = (data as CDKeyActivityData);
        if (m_data != null)
        {
            m_activityTimeContent.text = m_data.activityTime;
            m_details.text = m_data.details;
            switch (m_data.type)
            {
                case Activity_Type.CDKey:
                    m_input.defaultText = Helpers.Language(400030);
                    break;
                case Activity_Type.CDKeyPay:
                    m_input.defaultText = Helpers.Language(80000091);
                    break;
            }
        }
    }

    public void ButtonOnClick()
    {
        // Only a 16-character entry is sent; any other length, including empty, shows a message
        // instead. Init must have bound data, since m_data.type is read here.
        if (m_input.value.Length == 16)
        {
            ProtoNetWorkMessage.c2gs_cdk_code c2gs_cdk_code = new ProtoNetWorkMessage.c2gs_cdk_code();
            c2gs_cdk_code.id = m_input.value;
            // CDKey maps to type 0 and CDKeyPay to 1; other activity types leave type unset.
            switch (m_data.type)
            {
                case Activity_Type.CDKey:
                    c2gs_cdk_code.type = 0;
                    break;
                case Activity_Type.CDKeyPay:
                    c2gs_cdk_code.type = 1;
                    break;
            }
            SingleInstance<MapServer>.instance.Send(c2gs_cdk_code, ProtoNetWorkMessage.GameCode.cmd_c2gs_cdk_code);
        }
        else
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(901068));
        }
        m_input.value = string.Empty;
    }
}
