/*
 * Removes the buff with the message's buff_id from MainCharacterBuffs.
 */
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_buffer_remove : ProcesserBase<gs2c_buffer_remove, Processergs2c_buffer_remove>
    {
        public new const int ID = 12014;
        public Processergs2c_buffer_remove()
        {
        }

        override public void process()
        {
            SingleInstance<MainCharacterBuffs>.instance.Remove(m_ProtoObj.buff_id);
        }
    }
}
