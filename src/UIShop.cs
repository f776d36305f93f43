/*
 * Shop panel that loads its resource in Start. Once loaded, it raises ShopOpenThis for the
 * requested tab and then ShopItemChange and ShopChangeTitle so ShopTop updates. Show repeats the
 * last two events, and Hide clears IsCurrentShop and raises ShopRecaver.
 */
using UnityEngine;

public class UIShop : UIPanelBase<UIPanelControl,UIShopData>
{
    private const string Name = "UIShop";
    /// <summary>
    /// bInit becomes true after the first successful load, and INDEX holds the tab requested before
    /// that, 1 by default.
    /// </summary>
    private bool bInit = false;
    private int INDEX = 1;
    private void Start()
    {
        name= Name;
        InitResource(Name, InitMeshOver);
    }

    public override void Show()
    {
        base.Show();
        SingleInstance.SingleInstance<Helpers>.instance.IsCurrentShop = true;
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<byte>(UIEventEnum.ShopItemChange, UIShopData.m_CurrentType);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopChangeTitle);
    }

    public override void Hide()
    {
        base.Hide();
        SingleInstance.SingleInstance<Helpers>.instance.IsCurrentShop = false;
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopRecaver);
    }


    public override bool IsShield()
    {
        return true;
    }

    private void InitMeshOver(bool b)
    {
        if (b)
        {
            // ShopOpenThis is raised only on the first load; later loads just refresh the tab and
            // title.
            if (!bInit)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.ShopOpenThis, INDEX);
                bInit = true;
            }
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<byte>(UIEventEnum.ShopItemChange, UIShopData.m_CurrentType);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopChangeTitle);
        }
    }

    public void OpenThis(int index)
    {
        INDEX = index;
        // Indexes 1 to 3 also set UIShopData.m_CurrentType; any other value is stored in INDEX but
        // leaves the type unchanged.
        switch (index)
        {
            case 1:
                UIShopData.m_CurrentType = 1;
                break;
            case 2:
                UIShopData.m_CurrentType = 2;
                break;
            case 3:
                UIShopData.m_CurrentType = 3;
                break;
        }
        // Before loading finishes, the index is only stored, and InitMeshOver raises it later.
        if (bInit)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.ShopOpenThis, index);
        }
    }
}
