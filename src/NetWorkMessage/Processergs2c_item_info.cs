/*
 * Shows the result of asking for another player's item details. ret_code 0 wraps the item data in
 * a new Item and opens the goods tooltip in SHOW_OTHER mode. ret_code 1 shows a confirm-only hint,
 * and other codes do nothing beyond the log line.
 */
using UnityEngine;
using lcc;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_item_info : ProcesserBase<gs2c_item_info, Processergs2c_item_info>
    {
        public const int ID = 17008;//查看装备信息

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch (m_ProtoObj.ret_code)
            {
                case 0:
                    {
                        // The tooltip gets an Item built from the message alone, so no locally
                        // held item object is involved.
                        Item item = new Item(m_ProtoObj.item);
                        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, item,false);
                    }
                    break;
                case 1:
                    // The hint shows text 760033 with a button labelled 70002 that only closes it.
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OnlyEnsure, Helpers.Language(760033), Helpers.Language(70002), () => { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
                    break;
            }
        }
    }
}
