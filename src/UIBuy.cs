/*
 * Wraps the buy panel and tells BuyManager.onActive whenever the panel shows (true) or hides
 * (false). The panel loads the resource named after its own type.
 */
using ProtoNetWorkMessage;
public class UIBuy : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private void Start()
    {
        name = this.GetType().Name;
        InitResource(name, InstantiateComplete);
    }

    private void InstantiateComplete(bool state)
    {
        if (state) 
        {
        
        }
    }

    public override void Show()
    {
        base.Show();
        if (BuyManager.instance.onActive != null) 
        {
            BuyManager.instance.onActive(true);
        }
    }

    public override void Hide()
    {
        base.Hide();
        if (BuyManager.instance.onActive != null) 
        {
            BuyManager.instance.onActive(false);
        }
    }
}
