/*
 * Adds a buff to the main character's buff list.
 */
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_buffer_attach : ProcesserBase<gs2c_buffer_attach, Processergs2c_buffer_attach>
    {
        public new const int ID = 12013;
        public Processergs2c_buffer_attach()
        {
        }

        override public void process()
        {
            // Both times are divided by 1000, so 2500 becomes 2.5f. The 1.0f factor forces float
            // division. power_percent is passed as a string.
            SingleInstance<MainCharacterBuffs>.instance.Add(m_ProtoObj.buff_id, m_ProtoObj.duration * 1.0f / 1000, m_ProtoObj.total_time * 1.0f / 1000, m_ProtoObj.power_percent.ToString());
        }
    }
}
