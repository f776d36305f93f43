/*
 * Displays one equipment slot: icon, quality frame and "+level" text. A click opens the item tips
 * panel. An intensify effect is attached per item and keyed by the item's hash code, so Reset can
 * remove that same effect later.
 */
using UnityEngine;

public class FashionEquipmentNode : MonoBehaviour {
    [SerializeField] private UISprite m_icon;
    [SerializeField] private UISprite m_quality;
    [SerializeField] private UILabel m_level;

    private Item m_item;
    public Item item {
        get {
            return m_item;
        }
    }
	void Start () {
        // The click handler is hooked on the node's own game object, once, at Start.
        UIEventListener.Get(this.gameObject).onClick += ButtonOnClick;
	}

    public void Set(Item item) { 
        m_item = item;
        // A null item only clears the stored reference. The old icon and label stay as they were.
        if (m_item != null) {
            m_icon.spriteName = m_item.Icon;
            m_quality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_item.Quality);
            // Levels of 0 or less show nothing, and level 3 shows "+3".
            m_level.text = m_item.Level <= 0 ? string.Empty : string.Format("+{0}", m_item.Level);

            // The hash code passed here is the key that Reset uses to remove the effect. Set and
            // Reset must therefore see the same Item instance.
            SingleInstance.SingleInstance<EquipIntensifyEffect>.instance.CheakAndAddEffect(m_item.Level, transform, m_item.GetHashCode());
        }
    }

    public void Reset() {
        if (m_item != null) {
            SingleInstance.SingleInstance<EquipIntensifyEffect>.instance.RemoveEffect(m_item.GetHashCode());
        }
        m_item = null;
    }

    /// <summary>
    /// Empty slots ignore clicks.
    /// </summary>
    public void ButtonOnClick(GameObject sender) {
        if (m_item != null) {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(
                ShowGoodTipsType.SHOW_EQUIP,
                item, 
                true);
        }
    }
}
