/*
 * Loads the mall items into MallManager, then opens the mall panel only when MallManager's
 * b_openMall flag is set. The flag is read after Init has run.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_get_shop_items : ProcesserBase<gs2c_get_shop_items, Processergs2c_get_shop_items>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_SHOP_ITEMS_CONTENT;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

		
            SingleInstance<MallManager>.instance.Init(m_ProtoObj );

            // Without the flag, the data is only stored and no panel opens.
            if (SingleInstance<MallManager>.instance.b_openMall )
            {
                SingleInstance<UIManager>.instance.OpenUI<UIMall>(PanelShowStyle.Nomal);
            }
        }
    }
}
