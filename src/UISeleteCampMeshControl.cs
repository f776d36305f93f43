/*
 * Buttons of the camp selection panel. They send the chosen camp id to the map server and close
 * the panel, restoring the bottom buttons.
 */
using UnityEngine;
using ProtoNetWorkMessage;

public class UISeleteCampMeshControl : MonoBehaviour 
{
    public void Close()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISeleteCamp>(PanelShowStyle.CenterScaleBigNomal);
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        UIEventManager.instance.OnEvent(UIEventEnum.BottomBtns, false, (System.Action)null);
    }

    public void SeleteF()
    {
        SendSeleteMessage(1);
    }

    public void SeleteB()
    {
        SendSeleteMessage(2);
    }

    /// <summary>
    /// Id 0 is sent for the random choice, beside ids 1 and 2 for the two camps.
    /// </summary>
    public void SeleteRand()
    {
        SendSeleteMessage(0);
    }

    private void SendSeleteMessage(int index)
    {
        // Only ids 0 to 3 are sent; any other value is dropped without a message.
        if (index < 0 || index > 3)
        {
            return;
        }

        c2gs_choose_camp msg = new c2gs_choose_camp();
        msg.camp_id = index;
        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_choose_camp);
    }
}
