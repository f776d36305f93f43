/*
 * Receives a chat message and stores every message in SMSManager. For channel 2 it also builds an
 * SMSData entry and pushes it onto the HornData queue. It then makes sure the UIHorn panel exists
 * and is visible before raising the flush event that tells the panel to redraw.
 */
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_chat : ProcesserBase<gs2c_chat, Processergs2c_chat>
    {
        public const int ID = 15002;

        public override void process()
        {

            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<SMSManager>.instance.Add(m_ProtoObj);
            if (m_ProtoObj.channel_id == 2)
            {

                // The message counts as the local player's own when the sender name equals the
                // main character's name. The comparison uses names, not ids, and needs
                // MainCharacter to exist.
                bool b_mySelf = m_ProtoObj.sender_name == SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_name;
                // Channel 2 is recorded as the World channel type, and voice == 1 becomes the
                // voice flag.
                SMSData _smsData = new SMSData(CommonEnum.ChatChannel_Type.World, m_ProtoObj.vip, m_ProtoObj.sender_id, m_ProtoObj.sender_name, (CommonEnum.Career_Type)m_ProtoObj.career, m_ProtoObj.level, m_ProtoObj.msg, b_mySelf, m_ProtoObj.voice == 1);
                SingleInstance.SingleInstance<HornData>.instance.Push(_smsData);
       
                UIHorn _panel = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIHorn>();

                // Opens the panel again when it was never created or is hidden, so the flush event
                // below reaches a visible panel.
                if(_panel == null || (_panel != null && !_panel.gameObject.activeSelf))
                {
                    _panel = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIHorn>(PanelShowStyle.Nomal);
                }
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_HornFlush);
                
            }

            
        }

       
    }
}
