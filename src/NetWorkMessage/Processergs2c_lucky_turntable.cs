/*
 * Handles a lucky-turntable spin result: ret_code 0 raises TurntableSuccess with the won items, 1
 * raises TurntableFail, and any other code is only logged.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using System.Collections.Generic;
    using UnityCommon.DebugTools;

    public class Processergs2c_lucky_turntable : ProcesserBase<gs2c_lucky_turntable, Processergs2c_lucky_turntable>
    {
        public const int ID = 27012;

        public Processergs2c_lucky_turntable()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch (m_ProtoObj.ret_code)
            {
                case 0:
                    // The explicit IList<lucky_turntable_item> type argument selects which generic
                    // form of OnEvent is called with the item_data_ids list.
                    SingleInstance<UIEventManager>.instance.OnEvent<IList<lucky_turntable_item>>(UIEventEnum.TurntableSuccess, m_ProtoObj.item_data_ids);
                    break;
                case 1:
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TurntableFail);
                    break;
            }
        }
    }
}
