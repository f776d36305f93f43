using System.Collections.Generic;
using ProtoNetWorkMessage;

/// <summary>
/// Takes the player to where an item can be got: the mall tab that sells it, or the place a
/// GetpathDef row names.
/// </summary>
public class GetPathManger : SingleInstance.SingleInstance<GetPathManger>
{
    private static readonly MallType[] s_mallTypes = { MallType.Day, MallType.Gold, MallType.Point, MallType.Drug, MallType.Gems };

    /// <summary>
    /// Opens the mall on the tab that sells the item; an item the mall does not sell opens the
    /// mall's default tab.
    /// </summary>
    public void GoToMall(int itemId)
    {
        MallType type = MallType.None;
        foreach (MallType mallType in s_mallTypes)
        {
            List<MallData> items = SingleInstance.SingleInstance<MallManager>.instance.GetMallItem((int)mallType);
            if (items != null && items.Exists(x => x.m_itemID == itemId))
            {
                type = mallType;
                break;
            }
        }
        UIMall mall = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMall>(PanelShowStyle.Nomal);
        mall.SetOpenType(type);
        // A mall already loaded has picked its tab in Show, before the type was set.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Mall_Open, type);
    }

    /// <summary>
    /// Open type 1 flies to the row's map and position (server coordinates); types 2 and 3 open the
    /// panel named by m_uIName and hand it m_command, as the task shortcuts do.
    /// </summary>
    public void GoTo(GetpathDef def)
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGetPath>(PanelShowStyle.Nomal);
        switch (def.m_openType)
        {
            case 1:
                c2gs_pre_transfer_shoes msg = new c2gs_pre_transfer_shoes();
                msg.map_data_id = def.m_mapID;
                msg.x = def.m_posX;
                msg.y = def.m_posY;
                msg.z = 0;
                msg.use_type = (int)ShoesUse_Type.Shoes;
                msg.use_id = 0;
                RoleAutoAction.AutoRealize.instance.m_useType = ShoesUse_Type.Shoes;
                RoleAutoAction.AutoRealize.instance.m_useId = 0;
                SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_pre_transfer_shoes);
                break;
            case 2:
            case 3:
                IUIPanel panel = SingleInstance.SingleInstance<UIManager>.instance.OpenUI(def.m_uIName, PanelShowStyle.Nomal);
                if (panel != null)
                {
                    panel.SetCommand(def.m_command);
                }
                break;
        }
    }
}
