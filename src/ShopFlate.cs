/*
 * Keeps four category toggles on a shop screen in step, so that at most one is shown selected, and
 * tells the shop which item category to list. Start attaches the click handlers. Each handler
 * first redraws the selection through SetToggleLabel, then raises the ShopFlite event with its
 * ITEM_TYPE through the UIEventManager singleton. OnEnable resets the look to the all-items toggle
 * whenever the object is enabled, but it raises no event, so listeners keep the category they last
 * received.
 */
using UnityEngine;
using SingleInstance;

public class ShopFlate : MonoBehaviour
{
    private const string STRING_All = "icon_quanbu";
    private const string STRING_All1 = "icon_quanbu1";
    private const string STRING_Equip = "icon_zhuangbei";
    private const string STRING_Equip1 = "icon_zhuangbei1";
    private const string STRING_Prop = "icon_daoju";
    private const string STRING_Prop1 = "icon_daoju1";
    private const string STRING_Mater = "icon_cailiao";
    private const string STRING_Mater1 = "icon_cailiao1";
    [SerializeField]
    private UIToggle m_allItemBtn;
    [SerializeField]
    private UIToggle m_materialItemBtn;
    [SerializeField]
    private UIToggle m_propItemBtn;
    [SerializeField]
    private UIToggle m_equipItemBtn;

    [SerializeField]
    private UILabel m_all;
    [SerializeField]
    private UILabel m_material;
    [SerializeField]
    private UILabel m_prop;
    [SerializeField]
    private UILabel m_equip;

	void Start ()
    {
        // Handlers are assigned with =, so they replace any onClick already set on these
        // listeners.
        UIEventListener.Get(m_allItemBtn.gameObject).onClick = AllItemCallBack;
        UIEventListener.Get(m_equipItemBtn.gameObject).onClick = EquipItemCallBack;
        UIEventListener.Get(m_propItemBtn.gameObject).onClick = PropItemCallBack;
        UIEventListener.Get(m_materialItemBtn.gameObject).onClick = MaterialItemCallBack;
    }
    void OnEnable()
    {
        SetToggleLabel(m_allItemBtn);
    }
    /// <summary>
    /// Clears all four toggles and label gradients, then turns on the pair whose GameObject name
    /// equals the argument's name. Matching is by name, not by reference. If two toggles share a
    /// name, the earlier branch wins; an argument that matches none leaves everything off.
    /// </summary>
    void SetToggleLabel(UIToggle toggle)
    {
        m_allItemBtn.Set(false);
        m_equipItemBtn.Set(false);
        m_materialItemBtn.Set(false);
        m_propItemBtn.Set(false);

        m_all.applyGradient = false;
        m_equip.applyGradient = false;
        m_material.applyGradient = false;
        m_prop.applyGradient = false;
        if (toggle.name.Equals(m_allItemBtn.name))
        {
            m_allItemBtn.Set(true);
             m_all .applyGradient = true;
			
        }
        else if (toggle.name.Equals(m_equipItemBtn.name))
        {
            
            m_equipItemBtn.Set(true);
            m_equip.applyGradient = true;
        }
        else if (toggle.name.Equals(m_materialItemBtn.name))
        {
            m_materialItemBtn.Set(true);
            m_material .applyGradient = true;
        }
        else if (toggle.name.Equals(m_propItemBtn.name))
        {
            m_propItemBtn.Set(true);

            m_prop.applyGradient = true;
        }

    }
    void MaterialItemCallBack(GameObject go)
    {
        this.SetToggleLabel(m_materialItemBtn);
        // The material button sends EXPEND_ITEM and the prop button sends DRUG_ITEM. The selection
        // is redrawn before the event is raised.
        SingleInstance<UIEventManager>.instance.OnEvent<ITEM_TYPE>(UIEventEnum.ShopFlite, ITEM_TYPE.EXPEND_ITEM);
    }
    void PropItemCallBack(GameObject go)
    {
        this.SetToggleLabel(m_propItemBtn);
        SingleInstance<UIEventManager>.instance.OnEvent<ITEM_TYPE>(UIEventEnum.ShopFlite, ITEM_TYPE.DRUG_ITEM);
    }
    void EquipItemCallBack(GameObject go)
    {
        this.SetToggleLabel(m_equipItemBtn);
        SingleInstance<UIEventManager>.instance.OnEvent<ITEM_TYPE>(UIEventEnum.ShopFlite, ITEM_TYPE.EQUIP_ITEM);
    }
    void AllItemCallBack(GameObject go)
    {
        this.SetToggleLabel(m_allItemBtn);
        SingleInstance<UIEventManager>.instance.OnEvent<ITEM_TYPE>(UIEventEnum.ShopFlite, ITEM_TYPE.ALL_ITEM);
        
    }
	
    

}
