/*
 * Drives the fashion preview panel. It fills a row of equipment slots, rebuilds a player model
 * from two of those slots, and keeps two drop-down menus (strengthen level and medal) in step with
 * the shared FashionManager singleton. Awake builds the strengthen menu once from the manager's
 * level list. Each Show call rebuilds the medal menu for the current career and reselects the
 * stored medal. Picking a menu entry writes the choice back to the manager and asks the selected
 * node to refresh, only when the value actually changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class FashionEquipment : MonoBehaviour {
    [SerializeField] private FashionEquipmentNode[] m_equipment;
    [SerializeField] private Transform m_model;
    private PlayerModel m_player;

    [SerializeField] private GameObject m_strengthenButton;
    [SerializeField] private UILabel m_strengthenText;
    [SerializeField] private Menu m_strengthenMenu;
    /// <summary>
    /// Maps each menu label to its strengthen level. The label text is the only key a menu callback
    /// receives, so a duplicate formatted label would make Add throw.
    /// </summary>
    private Dictionary<string, int> m_strengthen = new Dictionary<string, int>();
    [SerializeField] private GameObject m_medalButton;
    [SerializeField] private UILabel m_medalText;
    [SerializeField] private Menu m_medalMenu;
    /// <summary>
    /// Maps medal names to item ids. It is rebuilt on every Show, so it matches the current
    /// career's medal list.
    /// </summary>
    private Dictionary<string, int> m_medal = new Dictionary<string, int>();

    [SerializeField] private UILabel m_tips;
    void Awake() {
        m_strengthenMenu.Clear();
        foreach (int strengthen in SingleInstance.SingleInstance<FashionManager>.instance.strongLevel) {
            string str = string.Format(Helpers.Language(901111), strengthen);
            m_strengthen.Add(str, strengthen);
            // The callback gets the chosen label. It copies the label into the button text, then
            // looks the level up by that same label.
            m_strengthenMenu.AddItem(str, delegate(string p) {
                m_strengthenText.text = p;
                SetStrengthen(m_strengthen[p]);
            });
        }
        // Opening and then closing the menu leaves it set up but hidden. From then on,
        // StrengthenButtonOnClick toggles it.
        m_strengthenMenu.Show(true);
        m_strengthenMenu.Close();
        m_strengthenMenu.ClearIgnore();
        m_strengthenMenu.AddIgnore(m_strengthenButton);
    }
	
    /// <summary>
    /// Every slot is reset first, so slots beyond the new list are emptied. Items fill slots in
    /// order, so the list must not be longer than m_equipment.
    /// </summary>
    public void Show(List<Item> item) {
        for (int i = 0; i < m_equipment.Length; i++) {
            m_equipment[i].Reset();
        }
        if (item != null) {
            for (int i = 0; i < item.Count; i++) {
                // Slot i receives item i. For example, a list of 4 items fills slots 0 to 3 and
                // leaves the rest reset to null.
                m_equipment[i].Set(item[i]);
            }
        }
        // The previous preview model is destroyed before a new one is created, so only one model
        // sits under m_model at a time.
        if (m_player != null)    Destroy(m_player.gameObject);
        m_player = UnityCommon.GameUnitCreater.CreateGameUnit<PlayerModel>();
        if (m_player != null) {
            // The model is dressed from the second and sixth slots (indexes 1 and 5). The sixth
            // slot also supplies the level, so both slots must hold items when Show runs.
            m_player.SetEquipment(SingleInstance.SingleInstance<FashionManager>.instance.career, CommonEnum.Sex_Type.Male, m_equipment[1].item.ItemID, m_equipment[5].item.ItemID, m_equipment[5].item.Level, 0, 0);
            m_player.transform.parent = m_model;
        }
        this.gameObject.SetActive(true);


        // The medal list depends on the career stored in the manager.
        List<Item> list = null;
        switch (SingleInstance.SingleInstance<FashionManager>.instance.career) {
            case CommonEnum.Career_Type.Warrior:
                list = SingleInstance.SingleInstance<FashionManager>.instance.warriorMedal;
                break;
            case CommonEnum.Career_Type.Master:
                list = SingleInstance.SingleInstance<FashionManager>.instance.masterMedal;
                break;
            case CommonEnum.Career_Type.Taoist:
                list = SingleInstance.SingleInstance<FashionManager>.instance.taoistMedal;
                break;
        }
        m_medal.Clear();
        m_medalMenu.Clear();
        foreach (Item medal in list) {
            m_medal.Add(medal.Name, medal.ItemID);
            m_medalMenu.AddItem(medal.Name, delegate(string p) {
                m_medalText.text = p;
                SetMedal(m_medal[p]);
            });
        }
        // Preselects the menu entry whose item id equals the manager's stored medal. If no id
        // matches, nothing is selected.
        foreach (KeyValuePair<string, int> medal in m_medal) {
            if (medal.Value == SingleInstance.SingleInstance<FashionManager>.instance.selectMedal) {
                m_medalMenu.Select(medal.Key);
                break;
            }
        }
        m_medalMenu.Show(true);
        m_medalMenu.Close();
        m_medalMenu.ClearIgnore();
        m_medalMenu.AddIgnore(m_medalButton);

        // Description text marks line breaks with the literal characters "/n", and they are turned
        // into real newlines here.
        m_tips.text = SingleInstance.SingleInstance<FashionManager>.instance.selectNode.data.des.Replace("/n", "\n");
    }
	
	public void ShowMedal(Item item) {
        // The medal always goes into the last slot; with no slots, nothing is set.
        if (m_equipment.Length > 0) m_equipment[m_equipment.Length - 1].Set(item);
        this.gameObject.SetActive(true);
	}

	public void Hide() {
        this.gameObject.SetActive(false);
	}

    public void StrengthenButtonOnClick() {
        if (m_strengthenMenu.gameObject.activeSelf) {
            m_strengthenMenu.Close();
        }
        else {
            // Selecting by the label text works only because that text was set from a menu key in
            // the selection callback.
            m_strengthenMenu.Select(m_strengthenText.text);
            m_strengthenMenu.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The node is refreshed only when the level differs, so picking the current level again does
    /// no work.
    /// </summary>
    private void SetStrengthen(int strengthem) {
        if (SingleInstance.SingleInstance<FashionManager>.instance.selectStrongLevel != strengthem) {
            SingleInstance.SingleInstance<FashionManager>.instance.selectStrongLevel = strengthem;
            SingleInstance.SingleInstance<FashionManager>.instance.selectNode.Ref();
        }
    }

    public void MedalButtonOnClick() {
        if (m_medalMenu.gameObject.activeSelf) {
            m_medalMenu.Close();
        }
        else {
            m_medalMenu.Select(m_medalText.text);
            m_medalMenu.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Same pattern as SetStrengthen, but the refresh is RefMedal on the selected node.
    /// </summary>
    private void SetMedal(int medalId) {
        if (SingleInstance.SingleInstance<FashionManager>.instance.selectMedal != medalId) {
            SingleInstance.SingleInstance<FashionManager>.instance.selectMedal = medalId;
            SingleInstance.SingleInstance<FashionManager>.instance.selectNode.RefMedal();
        }
    }
}
