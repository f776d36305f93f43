/*
 * Loads the pay list into VipPayManager, then opens the VIP prepaid panel on its Prepaid view.
 * Init comes first so the panel opens with the newly stored list already in place.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_get_pay_list : ProcesserBase<gs2c_get_pay_list, Processergs2c_get_pay_list>
    {
        public const int ID = 21005;
        public Processergs2c_get_pay_list()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<VipPayManager>.instance.Init(m_ProtoObj);
            SingleInstance<UIManager>.instance.OpenUI<UIVipPrepaid>(PanelShowStyle.Nomal).ShowVIPPanel(VIPShowType.Prepaid);
            // When Helpers.pushPanel names a panel, that panel is linked to UIVipPrepaid through
            // PushRelevan. A null or empty name skips this step.
            if (!string.IsNullOrEmpty(SingleInstance<Helpers>.instance.pushPanel))
            {
                SingleInstance<UIManager>.instance.PushRelevan(typeof(UIVipPrepaid).Name,SingleInstance<Helpers>.instance.pushPanel );
            }
        }
    }
}
