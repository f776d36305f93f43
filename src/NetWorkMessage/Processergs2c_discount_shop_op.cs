using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_discount_shop_op : ProcesserBase<gs2c_discount_shop_op, Processergs2c_discount_shop_op>
    {
        public const int ID = (int)GameCode.cmd_gs2c_discount_shop_op;

        public Processergs2c_discount_shop_op()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            DiscountManager.instance.Init(m_ProtoObj);
            // The shop is asked for, not opened, by its buttons; the reply opens it, or shows it again
            // to redraw the offers.
            UIManager.instance.OpenUI<UIDicsount>(PanelShowStyle.Nomal);
        }
    }
}
